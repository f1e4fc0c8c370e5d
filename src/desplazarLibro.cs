using UnityEngine;

public class desplazarLibro : MonoBehaviour
{
    public GameObject libro;
    public GameObject botonCerrar;
    public GameObject botonAbrir;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Animator states are played by name, so "moverlibro_I" and "moverlibro_D" must match states
    /// in the book's Animator. Each method leaves only one of the two buttons visible.
    /// </summary>
    public void ocultaLibro()
    {
        libro.GetComponent<Animator>().Play("moverlibro_I");
        botonCerrar.SetActive(false);
        botonAbrir.SetActive(true);
    }
    public void sacaLibro()
    {
        libro.GetComponent<Animator>().Play("moverlibro_D");
        botonCerrar.SetActive(true);
        botonAbrir.SetActive(false);
    }
}
