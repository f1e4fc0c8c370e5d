/*
 * Level-select button that unlocks by saved progress and opens the level scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controladorBotones : MonoBehaviour
{
    public int nivel;
    void Start()
    {
        // Saved progress defaults to 1. With nivel 3 saved, a button whose nivel is 2 or 3 shows
        // its first child, and one whose nivel is 4 does not.
        if(PlayerPrefs.GetInt("nivel", 1) >= nivel)
        {
            this.gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        }
        this.gameObject.GetComponent<Button>().onClick.AddListener(delegate () { onClick(); });
    }
    void Update()
    {        
    }
    public void onClick()
    {
        if (PlayerPrefs.GetInt("nivel", 1) >= nivel)
        {
            // Records which level was chosen before the scene "mesa 3" loads.
            PlayerPrefs.SetInt("botonPulsado", nivel);
            SceneManager.LoadScene("mesa 3");
        }

    }
}
