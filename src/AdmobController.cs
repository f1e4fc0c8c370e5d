/*
 * Runs AdMob ads through static methods that any script can call without holding a reference.
 * MostrarBanner builds and loads a banner at the bottom of the screen, and ocultarBanner destroys
 * it. cargarInter shows a preloaded interstitial at most once every 60 seconds. Start initializes
 * the SDK and loads the first interstitial. Each successful show requests a replacement straight
 * away, so after a show the static field refers to the next ad rather than the one on screen. Of
 * the attached handlers, only the interstitial close handler does any work.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;


public class AdmobController : MonoBehaviour
{

    /// <summary>
    /// Shared by every caller, so there is only one banner and one interstitial at a time.
    /// </summary>
    public static BannerView bannerView;
    public static InterstitialAd interstitial;

    public static string BANNER_ANDROID = "ca-app-pub-0000000000000000/0000000001";
    public static string INTER_ANDROID = "ca-app-pub-0000000000000000/0000000002";
    public static string INCENTIVADO_ANDROID = "ca-app-pub-3940256099942544/5224354917";
    public static string BANNER_IOS = "ca-app-pub-0000000000000000/0000000003";
    public static string INTER_IOS = "ca-app-pub-0000000000000000/0000000004";
    public static string INCENTIVADO_IOS = "ca-app-pub-3940256099942544/5224354917";
    public static string APPID_ANDROID = "ca-app-pub-0000000000000000~0000000000";
    public static string APPID_IOS = "ca-app-pub-0000000000000000~0000000001";

    /// <summary>
    /// Unix seconds of the last interstitial shown. It starts at 0, so the first gap check passes:
    /// the current time minus 0 is far above 60.
    /// </summary>
    static int tiempo_ultimo_inter = 0;


    /// <summary>
    /// Initializes with the Android app id and preloads an interstitial, so cargarInter has an ad
    /// ready to show.
    /// </summary>
    void Start()
    {
        MobileAds.Initialize(APPID_ANDROID);

        RequestInterstitial();

    }

    public static void MostrarBanner()
    {
        // Each call builds a new BannerView and replaces the stored reference. ocultarBanner
        // destroys only the banner held here.
        bannerView = new BannerView(BANNER_ANDROID, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleOnAdLoadedBanner;
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoadBanner;
        bannerView.OnAdOpening += HandleOnAdOpenedBanner;
        bannerView.OnAdClosed += HandleOnAdClosedBanner;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplicationBanner;

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Depends on MostrarBanner having run, because bannerView stays null until then.
    /// </summary>
    public static void ocultarBanner()
    {
        bannerView.Destroy();
    }
    private static void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(INTER_ANDROID);

        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Load the interstitial with the request.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Worked example: if the last show was at t=1000, a call at t=1050 gives a gap of 50 and does
    /// nothing, while a call at t=1061 gives 61 and shows the ad if it is loaded.
    /// </summary>
    public static void cargarInter()
    {
        int tiempo_nuevo = Time_now();
        if(tiempo_nuevo - tiempo_ultimo_inter > 60)
        {
            if (interstitial.IsLoaded())
            {
                // The timestamp moves only when an ad is actually shown. If the ad was not loaded,
                // the next call retries at once instead of waiting another 60 seconds.
                tiempo_ultimo_inter = tiempo_nuevo;
                interstitial.Show();
                // This replaces the static field, so HandleOnAdClosed later receives the old ad as
                // its sender, not this new one.
                RequestInterstitial();
            }
            else
            {
                print("aaa El inter no está cargado");
            }
        }
         
    }
    public static void HandleOnAdLoaded(object sender, EventArgs args)
    {

    }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static void HandleOnAdOpened(object sender, EventArgs args)
    {
    }

    public static void HandleOnAdClosed(object sender, EventArgs args)
    {
        // The shown interstitial is done with once closed; cargarInter requests the next.
        ((InterstitialAd)sender).Destroy();
    }

    public static void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
    }
    public static void HandleOnAdLoadedBanner(object sender, EventArgs args)
    {
    }

    public static void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public static void HandleOnAdOpenedBanner(object sender, EventArgs args)
    {
    }

    public static void HandleOnAdClosedBanner(object sender, EventArgs args)
    {
    }

    public static void HandleOnAdLeavingApplicationBanner(object sender, EventArgs args)
    {
    }

    public static int Time_now()
    { 
        // Returns whole seconds since 1970-01-01 UTC, truncated to int. It also logs the gap since
        // the last interstitial, so every cargarInter call writes a log line.
        System.DateTime origin = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        int now = (int)(System.DateTime.UtcNow - origin).TotalSeconds;
        print("aaa Tiempo desde ultimo inter: " + (now - tiempo_ultimo_inter));

        return now;

    }


}
