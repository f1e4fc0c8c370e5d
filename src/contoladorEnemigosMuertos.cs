using UnityEngine;
using UnityEngine.UI;
using SkeletonEditor;
public class contoladorEnemigosMuertos : MonoBehaviour
{
    public PlayerController conejo;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a scene object named exactly mp_cm_warlock_01 with a PlayerController. Otherwise
        // Find returns null and this line throws.
        conejo = GameObject.Find("mp_cm_warlock_01").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        this.gameObject.GetComponent<Text>().text =  conejo.contadorEnemigosEliminados.ToString();
    }
}
