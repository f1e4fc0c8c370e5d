// Plays the engine's part on the stand-in (stubs/UnityEngine): registers the assets that the
// scripts load, builds each scene that they load with the references that the editor's inspector
// would set, and plays one short game.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using SkeletonEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// Each name is registered as a prefab with eight spawn points. Main finds the composition that
    /// was placed by looking for the first of these names that is active in the scene.
    /// </summary>
    public static readonly string[] composiciones = { "tuto1", "tuto2", "tuto3", "compo1", "compo3", "compo4" };

    // Un motor recién arrancado, con los recursos registrados y las escenas listas para cargarse.
    public static void Preparar()
    {
        Host.Reset();
        MobileAds.Reset();
        foreach (string composicion in composiciones)
        {
            // The root and its children go into the scene at creation. Resources.Register then
            // takes them out through Host.Prefab, so Find sees only copies.
            GameObject raiz = new GameObject(composicion);
            for (int i = 1; i <= 8; i++)
            {
                // Each point is named and tagged the same, spawn1 to spawn8, which is how Puntos
                // finds them.
                Transform punto = Objeto("spawn" + i, raiz.transform, "spawn" + i).transform;
                // This spreads the points along x: for example, i = 1 gives -7 and i = 8 gives 7,
                // two units apart at z 6.
                punto.position = new Vector3(2 * i - 9, 0, 6);
                // This is a half turn about the y axis.
                punto.rotation = new Quaternion(0, 1, 0, 0);
            }
            Resources.Register(composicion, raiz);
        }
        foreach (string color in new[] { "blue", "green", "red", "yellow" })
        {
            // The tag enemigo is what Main's wait loop looks for. Main also hands the BoxCollider
            // to OnTriggerEnter.
            GameObject dragon = Objeto("mini_dragon_" + color, null, "enemigo");
            dragon.AddComponent<Animator>();
            dragon.AddComponent<BoxCollider>();
            EliminarDragon eliminar = dragon.AddComponent<EliminarDragon>();
            eliminar.audioMuerteDragon1 = dragon.AddComponent<AudioSource>();
            eliminar.audioMuerteDragon2 = dragon.AddComponent<AudioSource>();
            Resources.Register(dragon.name, dragon);
        }
        // Each sprite's name is its path, and Main prints it after the audio click.
        Resources.Register("sonido si", new Sprite { name = "sonido si" });
        Resources.Register("sonido no", new Sprite { name = "sonido no" });
        // Host.Reset clears sceneLoaded through SceneManager.Reset, so this handler must be added
        // after it. From then on, each LoadScene empties the scene and then calls Construir with
        // the new scene's name.
        SceneManager.sceneLoaded += (escena, modo) => Construir(escena.name);
    }

    static void Construir(string escena)
    {
        // Any other scene name builds nothing.
        switch (escena)
        {
            case "Splash":
                Splash();
                break;
            case "Menu":
                Menu();
                break;
            case "mesa 3":
                Mesa();
                break;
        }
    }

    static void Splash()
    {
        // A single click source is shared by both menus, and each menu holds both panels.
        AudioSource click = Objeto("click").AddComponent<AudioSource>();
        GameObject inicial = Objeto("menuInicial");
        GameObject ajustes = Objeto("menuSettings");
        MenuInicial menu = inicial.AddComponent<MenuInicial>();
        menu.click = click;
        menu.menuInicial = inicial;
        menu.menuSettings = ajustes;
        // start and noAds also exist under menuSettings. Clic resolves them by Find, which skips
        // inactive objects, so while ajustes is hidden these reach menuInicial.
        Boton("start", inicial.transform, menu.startClick);
        Boton("noAds", inicial.transform, menu.noAdsClick);
        Boton("moreApps", inicial.transform, menu.moreApps);
        Boton("settings", inicial.transform, menu.SettingsClick);
        MenuSettings settings = ajustes.AddComponent<MenuSettings>();
        settings.click = click;
        settings.menuInicial = inicial;
        settings.menuSettings = ajustes;
        settings.audio_button = Boton("audio", ajustes.transform, settings.btn_audio);
        // The Image sits on the button's own object, which is where Main reads overrideSprite.
        settings.audio_button.image = settings.audio_button.gameObject.AddComponent<Image>();
        Boton("menu", ajustes.transform, settings.MenuClick);
        Boton("start", ajustes.transform, settings.startClick);
        Boton("noAds", ajustes.transform, settings.noAdsClick);
        Boton("rateUs", ajustes.transform, settings.click_rateUs);
        Boton("privacy", ajustes.transform, settings.click_privacy);
        // While inactive, this panel and its buttons are skipped by Find and by Frame.
        ajustes.SetActive(false);
        Objeto("admob").AddComponent<AdmobController>();
    }

    static void Menu()
    {
        for (int nivel = 1; nivel <= 3; nivel++)
        {
            GameObject boton = Objeto("nivel" + nivel);
            boton.AddComponent<Button>();
            boton.AddComponent<controladorBotones>().nivel = nivel;
            // These start inactive. Main counts the ones that are active after a frame as open
            // levels.
            Objeto("abierto" + nivel, boton.transform).SetActive(false);
        }
        LevelManager niveles = Objeto("levelManager").AddComponent<LevelManager>();
        niveles.click = niveles.gameObject.AddComponent<AudioSource>();
        Boton("volver", niveles.transform, niveles.Volver);
    }

    static void Mesa()
    {
        Objeto("mp_cm_warlock_01").AddComponent<PlayerController>();
        Objeto("composicion").AddComponent<InstanciarComposicionDeTerreno>();
        GameObject contador = Objeto("contador");
        // The Text is where Main reads the kill count.
        contador.AddComponent<Text>();
        contador.AddComponent<contoladorEnemigosMuertos>();

        controladorMana mana = Objeto("barraMana").AddComponent<controladorMana>();
        for (int i = 1; i <= 10; i++)
        {
            // GetField finds public fields only, so controladorMana needs public fields mana1 to
            // mana10. The icons are children of the bar, so they go with it.
            typeof(controladorMana).GetField("mana" + i).SetValue(mana, Objeto("mana" + i, mana.transform));
        }
        mana.musicaPerder = mana.gameObject.AddComponent<AudioSource>();

        SpawnBall lanzador = Objeto("lanzador").AddComponent<SpawnBall>();
        lanzador.greenSpell = Hechizo("hechizoVerde", lanzador);
        lanzador.blueSpell = Hechizo("hechizoAzul", lanzador);
        lanzador.redSpell = Hechizo("hechizoRojo", lanzador);
        // Bola returns prefabs outside the scene. So FindWithTag on a ball's tag finds only thrown
        // copies.
        lanzador.ball = Bola("bolaVerde");
        lanzador.ball2 = Bola("bolaAzul");
        // Only the blue and red balls get an extra eliminator.
        lanzador.ball2.AddComponent<eliminaEnemigoBolaAzul>();
        lanzador.ball3 = Bola("bolaRoja");
        lanzador.ball3.AddComponent<eliminaEnemigoBolaRoja>();
        lanzador.efectoSueloConejoVerde = Objeto("efectoVerde");
        lanzador.efectoSueloConejoAzul = Objeto("efectoAzul");
        lanzador.efectoSueloConejoRojo = Objeto("efectoRojo");
        lanzador.audioHechizoNaturaleza = lanzador.gameObject.AddComponent<AudioSource>();
        lanzador.audioHechizoHielo = lanzador.gameObject.AddComponent<AudioSource>();
        lanzador.audioHechizoFuego = lanzador.gameObject.AddComponent<AudioSource>();
        lanzador.spawnPoderes = Objeto("spawnPoderes").transform;
        lanzador.spawnPoderes.position = new Vector3(0, 1, 1);
        lanzador.spawnPoderes.rotation = new Quaternion(0, 0, 0, 1);

        desplazarLibro libro = Objeto("libro").AddComponent<desplazarLibro>();
        // The book moves itself.
        libro.libro = libro.gameObject;
        libro.gameObject.AddComponent<Animator>();
        libro.botonCerrar = Boton("cerrarLibro", libro.transform, libro.ocultaLibro).gameObject;
        libro.botonAbrir = Boton("abrirLibro", libro.transform, libro.sacaLibro).gameObject;
        // Only the close button is shown at first.
        libro.botonAbrir.SetActive(false);

        IncentivadoController incentivado = Objeto("videoIncentivado").AddComponent<IncentivadoController>();
        incentivado.gameObject.AddComponent<Button>().onClick.AddListener(incentivado.mostrarVídeoIncentivado);
        Objeto("captura").AddComponent<Screenshot>();
    }

    static GameObject Objeto(string nombre, Transform padre = null, string etiqueta = "Untagged")
    {
        GameObject objeto = new GameObject(nombre);
        // Parenting before the object is returned lets a hidden parent hide it too.
        objeto.transform.parent = padre;
        objeto.tag = etiqueta;
        return objeto;
    }

    static Button Boton(string nombre, Transform panel, UnityAction accion)
    {
        Button boton = Objeto(nombre, panel).AddComponent<Button>();
        boton.onClick.AddListener(accion);
        return boton;
    }

    static GameObject Hechizo(string nombre, SpawnBall lanzador)
    {
        GameObject boton = Objeto(nombre);
        // The touch button is linked to the launcher's object, not to its component.
        boton.AddComponent<BotonTactil>().scriptContainer = lanzador.gameObject;
        return boton;
    }

    static GameObject Bola(string etiqueta)
    {
        GameObject bola = Objeto(etiqueta, null, etiqueta);
        bola.AddComponent<Lanzamiento>().efectividad = true;
        bola.AddComponent<SphereCollider>().radius = 1;
        // The Lanzamiento and SphereCollider settings are carried into every copy, because
        // Host.Copy clones each component's fields.
        return Host.Prefab(bola);
    }

    // El clic de un botón activo, como lo da el motor.
    public static void Clic(string boton)
    {
        // Find only returns active objects. Listeners run in the order they were added.
        GameObject.Find(boton).GetComponent<Button>().onClick.Invoke();
    }

    // Pulsar y soltar un botón de hechizo.
    public static void Pulsar(string hechizo)
    {
        BotonTactil boton = GameObject.Find(hechizo).GetComponent<BotonTactil>();
        // Down and up both happen with no frame between them, like a tap inside one frame.
        boton.OnPointerDown(new PointerEventData());
        boton.OnPointerUp(new PointerEventData());
    }

    // Los puntos de aparición spawn1 a spawn8 de la composición cargada.
    public static Transform[] Puntos()
    {
        // Only scene objects are searched, so the points come from the placed composition, in
        // order spawn1 to spawn8.
        return Enumerable.Range(1, 8).Select(i => GameObject.FindWithTag("spawn" + i).transform).ToArray();
    }

    // Cada punto de aparición ocupado con el dragón que lleva.
    public static string Dragones()
    {
        // Copies keep the original's name. For example, a red dragon under the third point reads
        // "spawn3 mini_dragon_red".
        return string.Join(", ", Puntos().Where(punto => punto.childCount > 0)
            .Select(punto => punto.gameObject.tag + " " + punto.GetChild(0).gameObject.name));
    }

    /// <summary>
    /// Each frame moves the clock by 0.02 s, so 100 frames make 2 s.
    /// </summary>
    public static void Frames(int cuantos)
    {
        for (int i = 0; i < cuantos; i++)
        {
            Host.Frame();
        }
    }
}

public static class Program
{
    public static void Main()
    {
        Escenas.Preparar();
        SceneManager.LoadScene("Splash");
        // This first frame runs Start on the Splash behaviours.
        Host.Frame();
        Informar("Splash", "panel " + Panel());
        Escenas.Clic("settings");
        Informar("Settings", "panel " + Panel());
        Escenas.Clic("audio");
        Informar("Sonido", "volumen " + AudioListener.volume + ", sprite "
            + GameObject.Find("audio").GetComponent<Image>().overrideSprite.name);
        Escenas.Clic("menu");
        Informar("Atrás", "panel " + Panel());
        Escenas.Clic("start");
        // This frame lets the behaviours of the scene that start loaded run Start.
        Host.Frame();
        Informar("Start", "niveles abiertos "
            + Enumerable.Range(1, 3).Count(i => GameObject.Find("abierto" + i) != null));
        Escenas.Clic("nivel1");
        // Frames run until a dragon tagged enemigo is placed in the scene.
        while (GameObject.FindWithTag("enemigo") == null)
        {
            Host.Frame();
        }
        Informar("Nivel 1", "composición " + Escenas.composiciones.First(c => GameObject.Find(c) != null)
            + ", dragones " + Escenas.Dragones());
        Escenas.Pulsar("hechizoAzul");
        Host.Frame();
        Informar("Hechizo azul", "bolas " + string.Join(", ", new[] { "bolaVerde", "bolaAzul", "bolaRoja" }
            .Where(etiqueta => GameObject.FindWithTag(etiqueta) != null)));
        // There is no physics, so the hit is delivered by hand to each behaviour on the first
        // active blue ball.
        GameObject.FindWithTag("bolaAzul").SendMessage("OnTriggerEnter",
            GameObject.FindWithTag("enemigo").GetComponent<BoxCollider>());
        // That is 2 s of host time, enough for delayed Destroy calls and timers to run.
        Escenas.Frames(100);
        Informar("Impacto y 2 s", "contador " + GameObject.Find("contador").GetComponent<Text>().text
            + ", iconos de maná " + Enumerable.Range(1, 10).Count(i => GameObject.Find("mana" + i) != null));
    }

    static string Panel()
    {
        // When menuInicial is not active, menuSettings is reported.
        return GameObject.Find("menuInicial") != null ? "menuInicial" : "menuSettings";
    }

    static void Informar(string paso, string cambios)
    {
        Console.WriteLine(paso + " -> escena " + SceneManager.GetActiveScene().name + ": " + cambios);
    }
}
