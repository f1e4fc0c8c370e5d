/*
 * Exercises the mesa 3 scene: the choice of tutorial or composition, dragon waves, the three
 * spells and their balls, kills, the mana bar, defeat, the book, screenshots and two spawn
 * helpers. Most tests start through Mesa, which fixes the Random seed before the scene's first
 * frame so the composition and the first wave repeat. Conejo's kill counter and perder flag, and
 * controladorMana.Mana, are the shared state the assertions set and read.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MesaTests : Prueba
{
    /// <summary>
    /// Seeding after LoadScene but before the frame makes the draws taken during that first frame
    /// depend on semilla, which defaults to 1.
    /// </summary>
    private static void Mesa(int semilla = 1)
    {
        SceneManager.LoadScene("mesa 3");
        Random.InitState(semilla);
        Host.Frame();
    }

    [Fact]
    public void La_fase_empieza_sin_muertes_y_en_tuto1_si_no_se_eligio_nivel()
    {
        SceneManager.LoadScene("mesa 3");
        // The counter is set between loading and the first frame, so the reset to 0 must happen on
        // that frame, not at load.
        Conejo().contadorEnemigosEliminados = 7;
        Host.Frame();
        Assert.Equal(0, Conejo().contadorEnemigosEliminados);
        Assert.NotNull(GameObject.Find("tuto1"));
    }

    // Semilla 3: primer valor 0.29; semilla 5: 0.34; semilla 0: 0.73.
    [Theory]
    [InlineData(2, 0, "tuto2")]
    [InlineData(3, 0, "tuto3")]
    [InlineData(4, 3, "compo1")]
    [InlineData(4, 5, "compo3")]
    [InlineData(4, 0, "compo4")]
    public void BotonPulsado_elige_la_composicion(int boton, int semilla, string composicion)
    {
        PlayerPrefs.SetInt("botonPulsado", boton);
        Mesa(semilla);
        // Exactly one composition may be active. With boton 4 the seed decides it, so the values
        // 0.29, 0.34 and 0.73 select compo1, compo3 and compo4.
        Assert.Equal(new[] { composicion }, Escenas.composiciones.Where(c => GameObject.Find(c) != null));
    }

    // Semilla 2: el quinto intento cae en spawn5 ocupado y pasa a spawn6. Semilla 7: verde y rojo,
    // y dos intentos sin punto libre.
    [Theory]
    [InlineData(2, "spawn1 mini_dragon_blue, spawn4 mini_dragon_blue, spawn5 mini_dragon_yellow, "
        + "spawn6 mini_dragon_yellow, spawn8 mini_dragon_blue")]
    [InlineData(7, "spawn1 mini_dragon_red, spawn7 mini_dragon_green, spawn8 mini_dragon_green")]
    public void Una_oleada_pone_hasta_cinco_dragones_en_los_puntos_libres(int semilla, string dragones)
    {
        Mesa(semilla);
        // Dragones lists each occupied point with its dragon. Semilla 7 yields only three, so a
        // wave holds at most five dragons, not always five.
        Assert.Equal(dragones, Escenas.Dragones());
        foreach (Transform punto in Escenas.Puntos().Where(p => p.childCount > 0))
        {
            // Each dragon is the first child of its point and takes the point's position and
            // rotation.
            Assert.Equal(punto.position, punto.GetChild(0).position);
            Assert.Equal(punto.rotation, punto.GetChild(0).rotation);
        }
    }

    [Fact]
    public void No_hay_oleada_nueva_mientras_quede_un_dragon()
    {
        Mesa(2);
        GameObject[] dragones = Escenas.Puntos().Where(p => p.childCount > 0).Select(p => p.GetChild(0).gameObject).ToArray();
        foreach (GameObject dragon in dragones.Skip(1))
        {
            // With one dragon left, a frame must not start a new wave. Only after the last dragon
            // goes does the next frame spawn enemies again.
            Object.Destroy(dragon);
        }
        Host.Frame();
        Assert.Single(Escenas.Puntos(), p => p.childCount > 0);
        Object.Destroy(dragones[0]);
        Host.Frame();
        Assert.NotNull(GameObject.FindWithTag("enemigo"));
    }

    [Fact]
    public void El_hechizo_verde_lanza_su_bola_desde_spawnPoderes()
    {
        Mesa();
        BotonTactil verde = GameObject.Find("hechizoVerde").GetComponent<BotonTactil>();
        verde.OnPointerDown(null);
        Assert.True(verde.pulsado);
        Transform bola = GameObject.FindWithTag("bolaVerde").transform;
        Transform poderes = GameObject.Find("spawnPoderes").transform;
        // The ball starts at spawnPoderes's pose, the nature sound plays and only the green effect
        // is shown.
        Assert.Equal(poderes.position, bola.position);
        Assert.Equal(poderes.rotation, bola.rotation);
        Assert.True(GameObject.Find("lanzador").GetComponent<SpawnBall>().audioHechizoNaturaleza.isPlaying);
        Assert.Equal(new[] { "efectoVerde" }, Efectos());
        verde.OnPointerUp(null);
        Assert.False(verde.pulsado);
    }

    [Theory]
    [InlineData("hechizoAzul", "bolaAzul", 2, "efectoAzul", "audioHechizoHielo")]
    [InlineData("hechizoRojo", "bolaRoja", 3, "efectoRojo", "audioHechizoFuego")]
    public void Azul_y_rojo_piden_su_mana_y_quitan_la_bola_anterior(string hechizo, string bola, int mana,
        string efecto, string sonido)
    {
        Mesa();
        Escenas.Pulsar("hechizoVerde");
        // One mana short of the cost (2 for blue, 3 for red), the press does nothing and the green
        // ball stays.
        controladorMana.Mana = mana - 1;
        Escenas.Pulsar(hechizo);
        Assert.True(GameObject.FindWithTag(bola) == null);
        Assert.NotNull(GameObject.FindWithTag("bolaVerde"));
        // With exactly the cost, the new ball replaces the green one and only its own effect stays
        // active.
        controladorMana.Mana = mana;
        Escenas.Pulsar(hechizo);
        Assert.NotNull(GameObject.FindWithTag(bola));
        Assert.True(GameObject.FindWithTag("bolaVerde") == null);
        Assert.Equal(new[] { efecto }, Efectos());
        SpawnBall lanzador = GameObject.Find("lanzador").GetComponent<SpawnBall>();
        // The sound field is looked up by name through reflection, so it must stay a public field
        // of SpawnBall.
        Assert.True(((AudioSource)typeof(SpawnBall).GetField(sonido).GetValue(lanzador)).isPlaying);
    }

    [Fact]
    public void La_bola_late_entre_1_y_2_hasta_que_se_para()
    {
        Mesa();
        Escenas.Pulsar("hechizoVerde");
        Transform bola = GameObject.FindWithTag("bolaVerde").transform;
        // The scale moves about 0.01 per frame from 1: it is 2 after 100 frames, back to 1 after
        // 200 and 1.1 after 210, each within 0.03.
        Escenas.Frames(100);
        Assert.InRange(bola.localScale.x, 1.97f, 2.03f);
        Escenas.Frames(100);
        Assert.InRange(bola.localScale.x, 0.97f, 1.03f);
        Escenas.Frames(10);
        Assert.InRange(bola.localScale.x, 1.07f, 1.13f);
        bola.GetComponent<Lanzamiento>().parar = true;
        Vector3 escala = bola.localScale;
        Host.Frame();
        Assert.Equal(escala, bola.localScale);
    }

    [Theory]
    [InlineData("hechizoAzul", "bolaAzul")]
    [InlineData("hechizoRojo", "bolaRoja")]
    public void Una_bola_mata_al_dragon_que_toca(string hechizo, string etiqueta)
    {
        GameObject bola = Lanzar(hechizo, etiqueta);
        GameObject dragon = GameObject.FindWithTag("enemigo");
        bola.SendMessage("OnTriggerEnter", dragon.GetComponent<BoxCollider>());
        // A kill starts the morir animation, removes the dragon's BoxCollider, counts one kill on
        // Conejo and clears the ball's efectividad.
        Assert.True(dragon.GetComponent<Animator>().GetBool("morir"));
        Assert.True(dragon.GetComponent<BoxCollider>() == null);
        Assert.Equal(1, Conejo().contadorEnemigosEliminados);
        Assert.False(bola.GetComponent<Lanzamiento>().efectividad);
        SphereCollider esfera = bola.GetComponent<SphereCollider>();
        float[] radios = Enumerable.Range(0, 5).Select(i => { Host.Frame(); return esfera.radius; }).ToArray();
        // After the hit, the sphere radius drops by 0.3 per frame from 1, to 0.7, 0.4, 0.1 and
        // -0.2, then stays at -0.2.
        Assert.Equal(new[] { 0.7, 0.4, 0.1, -0.2, -0.2 }, radios.Select(r => System.Math.Round(r, 2)));
        // The dragon is still there 95 frames after the hit (5 plus 90) and is gone by frame 101.
        Escenas.Frames(90);
        Assert.False(dragon == null);
        Escenas.Frames(6);
        Assert.True(dragon == null);
    }

    [Theory]
    [InlineData("hechizoAzul", "bolaAzul")]
    [InlineData("hechizoRojo", "bolaRoja")]
    public void Una_bola_no_cuenta_lo_que_no_es_enemigo(string hechizo, string etiqueta)
    {
        GameObject bola = Lanzar(hechizo, etiqueta);
        // A new GameObject keeps Unity's default tag, so it is not an enemy: nothing is counted,
        // efectividad stays true and the radius stays 1.
        bola.SendMessage("OnTriggerEnter", new GameObject("roca").AddComponent<BoxCollider>());
        Host.Frame();
        Assert.Equal(0, Conejo().contadorEnemigosEliminados);
        Assert.True(bola.GetComponent<Lanzamiento>().efectividad);
        Assert.Equal(1, bola.GetComponent<SphereCollider>().radius);
    }

    // Semilla 3: Random.value 0.29; semilla 0: 0.73.
    [Theory]
    [InlineData(3, true)]
    [InlineData(0, false)]
    public void Un_dragon_golpeado_suena_y_desaparece(int semilla, bool primerSonido)
    {
        Mesa();
        GameObject dragon = GameObject.FindWithTag("enemigo");
        EliminarDragon eliminar = dragon.GetComponent<EliminarDragon>();
        // Reseeding right before the hit makes the sound choice the first draw: 0.29 picks the
        // first death sound and 0.73 the second.
        Random.InitState(semilla);
        dragon.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(primerSonido, eliminar.audioMuerteDragon1.isPlaying);
        Assert.Equal(!primerSonido, eliminar.audioMuerteDragon2.isPlaying);
        Assert.True(dragon == null);
    }

    [Fact]
    public void El_contador_muestra_las_muertes_del_conejo()
    {
        Mesa();
        Conejo().contadorEnemigosEliminados = 3;
        Host.Frame();
        Assert.Equal("3", GameObject.Find("contador").GetComponent<Text>().text);
    }

    [Fact]
    public void La_barra_enciende_un_icono_por_punto_de_mana_y_a_cero_se_pierde()
    {
        controladorMana.Mana = 9;
        Mesa();
        // The scene's start replaces a leftover mana of 9 with 5.
        Assert.Equal(5, controladorMana.Mana);
        Transform barra = GameObject.Find("barraMana").transform;
        for (int mana = 10; mana >= 0; mana--)
        {
            controladorMana.Mana = mana;
            Host.Frame();
            // Icon i, counted from 0, is on when i < mana. At mana 3, children 0 to 2 are on and 3
            // to 9 are off. The bar's sound is playing only once mana reaches 0, which also sets
            // perder.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i <= mana),
                Enumerable.Range(0, 10).Select(i => barra.GetChild(i).gameObject.activeSelf));
            Assert.Equal(mana == 0, barra.GetComponent<AudioSource>().isPlaying);
        }
        Assert.True(Conejo().perder);
        Host.Frame();
        Assert.Equal(0.04f, barra.GetComponent<AudioSource>().time, 3);
    }

    [Theory]
    [InlineData("hechizoVerde", "bolaVerde")]
    [InlineData("hechizoAzul", "bolaAzul")]
    [InlineData("hechizoRojo", "bolaRoja")]
    public void La_derrota_espera_a_que_no_quede_bola(string hechizo, string bola)
    {
        Mesa();
        Escenas.Pulsar(hechizo);
        // Mana 0 alone does not cause a loss while a ball of any colour exists. Defeat comes on
        // the frame after that ball is destroyed.
        controladorMana.Mana = 0;
        Host.Frame();
        Assert.False(Conejo().perder);
        Object.Destroy(GameObject.FindWithTag(bola));
        Host.Frame();
        Assert.True(Conejo().perder);
    }

    [Fact]
    public void El_libro_se_oculta_y_se_saca()
    {
        Mesa();
        desplazarLibro libro = GameObject.Find("libro").GetComponent<desplazarLibro>();
        // Closing plays moverlibro_I and swaps which of the two buttons is active; opening plays
        // moverlibro_D and swaps them back.
        Escenas.Clic("cerrarLibro");
        Assert.Equal("moverlibro_I", libro.GetComponent<Animator>().playedState);
        Assert.False(libro.botonCerrar.activeSelf);
        Assert.True(libro.botonAbrir.activeSelf);
        Escenas.Clic("abrirLibro");
        Assert.Equal("moverlibro_D", libro.GetComponent<Animator>().playedState);
        Assert.True(libro.botonCerrar.activeSelf);
        Assert.False(libro.botonAbrir.activeSelf);
    }

    [Fact]
    public void La_barra_espaciadora_guarda_una_captura()
    {
        Mesa();
        // The file name uses the 12-hour clock to the second. Names taken before and after the
        // frame are both tried, in case the second changes meanwhile.
        string antes = "captura_" + System.DateTime.Now.ToString("hh_mm_ss") + ".png";
        Input.PressKey(KeyCode.Space);
        Host.Frame();
        string despues = "captura_" + System.DateTime.Now.ToString("hh_mm_ss") + ".png";
        string[] capturas = new[] { antes, despues }.Where(File.Exists).ToArray();
        // Any files found are deleted before the assertion, so none is left on disk.
        capturas.ToList().ForEach(File.Delete);
        Assert.NotEmpty(capturas);
    }

    [Fact]
    public void Un_punto_de_aparicion_sabe_si_lo_ocupa_un_dragon()
    {
        ComprobarSpawn punto = new GameObject("punto").AddComponent<ComprobarSpawn>();
        // Any collision, even an empty Collision, marks the point as occupied, and any exit clears
        // it.
        punto.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.True(punto.hayDragon);
        punto.gameObject.SendMessage("OnCollisionExit", new Collision());
        Assert.False(punto.hayDragon);
    }

    [Fact]
    public void Se_rellena_el_punto_mas_bajo_que_falte()
    {
        // The helper shows compo1 on its first frame. With spawn3 and spawn4 removed, the next
        // frame shows compo3 and not compo4.
        new GameObject("recolocar").AddComponent<RecolocarSpawnsCompo1>();
        Host.Frame();
        Assert.NotNull(GameObject.Find("compo1"));
        Object.Destroy(GameObject.FindWithTag("spawn4"));
        Object.Destroy(GameObject.FindWithTag("spawn3"));
        Host.Frame();
        Assert.NotNull(GameObject.Find("compo3"));
        Assert.True(GameObject.Find("compo4") == null);
    }

    // Una bola ya lanzada, con su primer frame hecho.
    private static GameObject Lanzar(string hechizo, string etiqueta)
    {
        Mesa();
        Escenas.Pulsar(hechizo);
        Host.Frame();
        return GameObject.FindWithTag(etiqueta);
    }

    private static string[] Efectos()
    {
        return new[] { "efectoVerde", "efectoAzul", "efectoRojo" }.Where(e => GameObject.Find(e) != null).ToArray();
    }
}
