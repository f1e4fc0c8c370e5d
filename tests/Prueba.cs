using SkeletonEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Los stand-ins guardan su estado en estáticos: una prueba cada vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada prueba parte de un motor recién arrancado, con las escenas del ejemplo.
public abstract class Prueba
{
    protected Prueba()
    {
        Escenas.Preparar();
    }

    protected static void Cargar(string escena)
    {
        SceneManager.LoadScene(escena);
        Host.Frame();
    }

    protected static string Escena()
    {
        return SceneManager.GetActiveScene().name;
    }

    protected static PlayerController Conejo()
    {
        return GameObject.Find("mp_cm_warlock_01").GetComponent<PlayerController>();
    }

    protected static AudioSource Callado(string objeto)
    {
        AudioSource sonido = GameObject.Find(objeto).GetComponent<AudioSource>();
        sonido.Stop();
        return sonido;
    }
}
