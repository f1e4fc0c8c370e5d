/*
 * Handles the start menu buttons: each plays the click sound, then loads the Menu or Shop scene or
 * swaps to the settings panel. Holding Escape quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{   

    public AudioSource click;

    public GameObject menuInicial, menuSettings;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame while the key is held; Unity reports the Android back
        // button as Escape.
        if (Input.GetKey(KeyCode.Escape))
        {
        	Application.Quit();
        }
    }

    public void startClick()
    {
        click.Play();
        SceneManager.LoadScene("Menu");
    }
    public void noAdsClick()
    {
        click.Play();
        SceneManager.LoadScene("Shop");
    }

    public void moreApps()
    {
        click.Play();
    }

    public void SettingsClick()
    {
        click.Play();
        // Hides this panel before showing settings, so only one of the two panels is visible.
        menuInicial.SetActive(false);
        menuSettings.SetActive(true);
    }
}
