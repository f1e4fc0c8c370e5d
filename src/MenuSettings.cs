/*
 * Runs the settings panel. Scene loading and panel switching mirror the start menu, btn_audio
 * toggles global sound between off and full and saves the new level, and two buttons open external
 * pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MenuSettings : MonoBehaviour
{
   
    public AudioSource click;

    public Button audio_button;

    public GameObject menuInicial, menuSettings;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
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

    public void btn_audio()
    {
        // Volume is treated as on or off: exactly 0 switches to 1 with the sound-on sprite and a
        // click, and any other value switches to 0 with no click.
        if (AudioListener.volume == 0)
        {
            click.Play();
            AudioListener.volume = 1;
            audio_button.image.overrideSprite = Resources.Load<Sprite>("sonido si");
            
        }
        else
        {
            AudioListener.volume = 0;
            audio_button.image.overrideSprite = Resources.Load<Sprite>("sonido no");
        }

        // Stores the new volume, 0 or 1, under the volume key.
        PlayerPrefs.SetFloat("volume", AudioListener.volume);
    }

    public void MenuClick()
    {
        click.Play();
        menuInicial.SetActive(true);
        menuSettings.SetActive(false);
    }

    public void click_rateUs()
    {
        // Passes a store listing address to the platform to open.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragons");
    }

    public void click_privacy()
    {
        Application.OpenURL("http://privacy.example/htmls/privacy.html");
    }

}
