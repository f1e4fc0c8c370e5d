/*
 * Shows the static Mana value as ten icons and handles running out. Start finds the player object
 * by name and resets Mana to 5. Each frame, Update turns on the first Mana icons and hides the
 * rest. At zero it starts the losing music, and it flags the player as lost once no ball of any of
 * the three colours remains.
 */
using UnityEngine;
using SkeletonEditor;
using UnityEngine.UI;
public class controladorMana : MonoBehaviour
{

    /// <summary>
    /// Icons in fill order: mana1 is the first lit and the last to go out.
    /// </summary>
    public GameObject mana1;
    public GameObject mana2;
    public GameObject mana3;
    public GameObject mana4;
    public GameObject mana5;
    public GameObject mana6;
    public GameObject mana7;    
    public GameObject mana8;    
    public GameObject mana9;    
    public GameObject mana10;
    public AudioSource musicaPerder;
    /// <summary>
    /// Static, so any script can read or change it without a reference. A static keeps its value
    /// across scene loads, which is why Start sets it back to 5.
    /// </summary>
    public static int Mana = 5;
    public PlayerController conejo;
    // Start is called before the first frame update
    void Start()
    {
        conejo = GameObject.Find("mp_cm_warlock_01").GetComponent<PlayerController>();
        Mana = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // Only values from 0 to 10 match a branch. Anything else leaves the icons exactly as they
        // were on the previous frame.
        if (Mana == 10)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(true);
            mana7.SetActive(true);
            mana8.SetActive(true);
            mana9.SetActive(true);
            mana10.SetActive(true);
        }
        if (Mana == 9)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(true);
            mana7.SetActive(true);
            mana8.SetActive(true);
            mana9.SetActive(true);
            mana10.SetActive(false);
        }
        if (Mana == 8)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(true);
            mana7.SetActive(true);
            mana8.SetActive(true);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 7)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(true);
            mana7.SetActive(true);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 6)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(true);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        // Worked example: Mana 5, the starting value, lights mana1 to mana5 and hides mana6 to
        // mana10.
        if (Mana == 5)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(true);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 4)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(true);
            mana5.SetActive(false);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 3)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(true);
            mana4.SetActive(false);
            mana5.SetActive(false);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 2)
        {
            mana1.SetActive(true);
            mana2.SetActive(true);
            mana3.SetActive(false);
            mana4.SetActive(false);
            mana5.SetActive(false);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 1)
        {
            mana1.SetActive(true);
            mana2.SetActive(false);
            mana3.SetActive(false);
            mana4.SetActive(false);
            mana5.SetActive(false);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
        }
        if (Mana == 0)
        {
            mana1.SetActive(false);
            mana2.SetActive(false);
            mana3.SetActive(false);
            mana4.SetActive(false);
            mana5.SetActive(false);
            mana6.SetActive(false);
            mana7.SetActive(false);
            mana8.SetActive(false);
            mana9.SetActive(false);
            mana10.SetActive(false);
            // The isPlaying check keeps the music from restarting every frame while Mana stays at
            // 0.
            if (!musicaPerder.isPlaying)
            {
                musicaPerder.Play();
            }
        }
        // Losing needs Mana at 0 and no object left tagged bolaAzul, bolaRoja or bolaVerde, so a
        // ball still in play delays the loss.
        if ((GameObject.FindWithTag("bolaAzul") == null) && (GameObject.FindWithTag("bolaRoja") == null) && (GameObject.FindWithTag("bolaVerde") == null) && (Mana == 0))
        {
            conejo.perder = true;
        }
    }
}
