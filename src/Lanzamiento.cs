using UnityEngine;

public class Lanzamiento : MonoBehaviour
{

    
    private Transform tr;

    public bool parar;

    public bool efectividad;

    private bool paridad=true;

    // Start is called before the first frame update
    void Start()
    {
        //se obtiene el transform del ataque
      tr = this.gameObject.GetComponent<Transform>();  
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        //mientras parar sea false, el ataque "pulsa y palpita" creciendo y encogiendo su escala
        if (parar == false)
        {  
            // Scale moves 0.01 per physics step between 1 and 2, so one full swing takes 100 steps
            // each way. Only the x axis is tested, so the prefab needs uniform scale.
            if (paridad)
            {
                tr.localScale = tr.localScale + new Vector3(0.01f,0.01f,0.01f);
            }
            else
            {
                tr.localScale = tr.localScale - new Vector3(0.01f,0.01f,0.01f);
            }
            if (tr.localScale.x >= 2)
            {
                paridad = false;
            }
            if (tr.localScale.x <= 1)
            {
                paridad = true;
            }
        }
    }
}
