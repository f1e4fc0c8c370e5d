/*
 * Volver plays the click sound, then loads the Splash scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public AudioSource click;
    public void Volver()
    {
        click.Play();
        SceneManager.LoadScene("Splash");
    }
}
