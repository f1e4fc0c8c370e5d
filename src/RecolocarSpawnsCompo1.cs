/*
 * Each frame, makes sure objects tagged spawn1 to spawn7 exist by instantiating the matching
 * Resources prefab compo1 to compo7 for the first missing tag.
 */
using UnityEngine;

public class RecolocarSpawnsCompo1 : MonoBehaviour
{
    GameObject spawns;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The else-if chain creates at most one prefab per frame, and the lowest missing tag wins.
        // For example, with spawn1 present and spawn2 missing, compo2 is loaded even if spawn5 is
        // also missing. If all seven tags are found, nothing happens.
        if (GameObject.FindWithTag("spawn1") == null)
        {
            spawns = Instantiate(Resources.Load("compo1")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn2") == null)
        {
            spawns = Instantiate(Resources.Load("compo2")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn3") == null)
        {
            spawns = Instantiate(Resources.Load("compo3")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn4") == null)
        {
            spawns = Instantiate(Resources.Load("compo4")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn5") == null)
        {
            spawns = Instantiate(Resources.Load("compo5")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn6") == null)
        {
            spawns = Instantiate(Resources.Load("compo6")) as GameObject;
        }
        else if (GameObject.FindWithTag("spawn7") == null)
        {
            spawns = Instantiate(Resources.Load("compo7")) as GameObject;
        }
 
    }
}
