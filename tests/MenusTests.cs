/*
 * Drives the start menu, its settings panel and the level menu with clicks and simulated keys,
 * then checks scene changes, PlayerPrefs and opened URLs. Callado stops a button's AudioSource
 * beforehand, so isPlaying afterwards shows that the click itself played the sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenusTests : Prueba
{
    [Fact]
    public void El_menu_inicial_suena_abre_los_ajustes_y_sale_con_atras()
    {
        Cargar("Splash");
        AudioSource click = Callado("click");
        Escenas.Clic("moreApps");
        Assert.True(click.isPlaying);
        // The key press is read while a frame runs, so one frame is needed before the quit request
        // is checked.
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Application.quitRequested);
        Escenas.Clic("settings");
        Assert.True(GameObject.Find("menuInicial") == null);
        Assert.NotNull(GameObject.Find("menuSettings"));
    }

    /// <summary>
    /// Each button is tried from the start menu and again after opening settings, so both panels
    /// must send start to Menu and noAds to Shop.
    /// </summary>
    [Theory]
    [InlineData(false, "start", "Menu")]
    [InlineData(false, "noAds", "Shop")]
    [InlineData(true, "start", "Menu")]
    [InlineData(true, "noAds", "Shop")]
    public void Los_botones_de_los_dos_menus_suenan_y_cargan_su_escena(bool enAjustes, string boton, string escena)
    {
        Cargar("Splash");
        if (enAjustes)
        {
            Escenas.Clic("settings");
        }
        AudioSource click = Callado("click");
        Escenas.Clic(boton);
        Assert.True(click.isPlaying);
        Assert.Equal(escena, Escena());
    }

    [Fact]
    public void Los_ajustes_quitan_y_ponen_el_sonido_abren_enlaces_y_vuelven()
    {
        Cargar("Splash");
        Escenas.Clic("settings");
        AudioSource click = Callado("click");
        Image imagen = GameObject.Find("audio").GetComponent<Image>();
        // The first press mutes: the volume and the saved preference go to 0, the icon switches to
        // the off sprite and no click plays. The second press restores 1 and does play the click.
        // The -1 default tells an unset preference apart from a saved 0.
        Escenas.Clic("audio");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sonido no", imagen.overrideSprite.name);
        Assert.Equal(0, PlayerPrefs.GetFloat("volume", -1));
        Assert.False(click.isPlaying);
        Escenas.Clic("audio");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("sonido si", imagen.overrideSprite.name);
        Assert.Equal(1, PlayerPrefs.GetFloat("volume", -1));
        Assert.True(click.isPlaying);

        Escenas.Clic("rateUs");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.dragons", Application.openedURL);
        Escenas.Clic("privacy");
        Assert.Equal("http://privacy.example/htmls/privacy.html", Application.openedURL);
        Input.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Application.quitRequested);
        Escenas.Clic("menu");
        Assert.NotNull(GameObject.Find("menuInicial"));
        Assert.True(GameObject.Find("menuSettings") == null);
    }

    [Fact]
    public void Un_nivel_abierto_se_muestra_y_lleva_a_mesa_3()
    {
        // A saved nivel of 2 opens levels up to 2 only, and clicking level 2 records 2 in
        // botonPulsado before mesa 3 loads.
        PlayerPrefs.SetInt("nivel", 2);
        Cargar("Menu");
        Assert.NotNull(GameObject.Find("abierto2"));
        Assert.True(GameObject.Find("abierto3") == null);
        Escenas.Clic("nivel2");
        Assert.Equal(2, PlayerPrefs.GetInt("botonPulsado", 0));
        Assert.Equal("mesa 3", Escena());
    }

    [Fact]
    public void Sin_nivel_guardado_solo_el_1_esta_abierto()
    {
        Cargar("Menu");
        Assert.NotNull(GameObject.Find("abierto1"));
        Assert.True(GameObject.Find("abierto2") == null);
        // A locked level does nothing: botonPulsado stays unset and the scene stays Menu.
        Escenas.Clic("nivel2");
        Assert.Equal(0, PlayerPrefs.GetInt("botonPulsado", 0));
        Assert.Equal("Menu", Escena());
    }

    [Fact]
    public void Volver_suena_y_carga_Splash()
    {
        Cargar("Menu");
        AudioSource click = Callado("levelManager");
        Escenas.Clic("volver");
        Assert.True(click.isPlaying);
        Assert.Equal("Splash", Escena());
    }
}
