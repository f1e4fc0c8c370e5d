/*
 * Checks how AdmobController and the rewarded video behave in the Splash and mesa 3 scenes, with
 * MobileAds.offline deciding whether ads can load. Mostrados counts the interstitial openings
 * caused by one cargarInter call, so each assertion on it measures a single attempt.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AnunciosTests : Prueba
{
    // Solo esta prueba muestra intersticiales: la espera de 60 s cuenta desde el último mostrado.
    [Fact]
    public void Admob_inicia_el_sdk_y_muestra_banner_e_intersticial_cada_60_s()
    {
        // The first Splash load runs offline, so the first count is expected to be 0 even though
        // the app id is already set.
        MobileAds.offline = true;
        Cargar("Splash");
        MobileAds.offline = false;
        Assert.Equal(AdmobController.APPID_ANDROID, MobileAds.appId);
        Assert.Equal(0, Mostrados());
        Cargar("Splash");
        Assert.Equal(1, Mostrados());
        // After one is shown, a new interstitial is loaded, yet a second attempt made straight
        // away shows nothing.
        Assert.True(AdmobController.interstitial.IsLoaded());
        Assert.Equal(0, Mostrados());

        AdmobController.MostrarBanner();
        BannerView banner = AdmobController.bannerView;
        Assert.True(banner.IsLoaded());
        Assert.Equal(AdPosition.Bottom, banner.position);
        AdmobController.ocultarBanner();
        Assert.False(banner.IsLoaded());
    }

    [Fact]
    public void El_video_incentivado_se_ve_y_se_vuelve_a_cargar()
    {
        Cargar("mesa 3");
        RewardBasedVideoAd video = RewardBasedVideoAd.Instance;
        Assert.True(video.IsLoaded());
        int cargas = 0, recompensas = 0;
        // The handlers are attached after the scene's own load, so the expected two loads and one
        // reward all come from the single click.
        video.OnAdLoaded += (emisor, datos) => cargas++;
        video.OnAdRewarded += (emisor, recompensa) => recompensas++;
        Escenas.Clic("videoIncentivado");
        Assert.Equal(1, recompensas);
        Assert.Equal(2, cargas);
        Assert.True(video.IsLoaded());
    }

    [Fact]
    public void Sin_video_cargado_no_se_muestra_nada()
    {
        MobileAds.offline = true;
        Cargar("mesa 3");
        int abiertos = 0;
        RewardBasedVideoAd.Instance.OnAdOpening += (emisor, datos) => abiertos++;
        Escenas.Clic("videoIncentivado");
        Assert.Equal(0, abiertos);
    }

    private static int Mostrados()
    {
        int abiertos = 0;
        AdmobController.interstitial.OnAdOpening += (emisor, datos) => abiertos++;
        AdmobController.cargarInter();
        return abiertos;
    }
}
