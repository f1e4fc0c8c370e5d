/*
 * When this ball's trigger enters an object tagged "enemigo", it starts the enemy's death
 * animation, removes the enemy's BoxCollider, adds one to the player's kill counter and destroys
 * the enemy two seconds later. The ball's Lanzamiento efectividad is set to false, and the ball
 * starts shrinking its own SphereCollider.
 */
using UnityEngine;
using SkeletonEditor;

public class eliminaEnemigoBolaAzul : MonoBehaviour
{
    public PlayerController conejo;
    private bool activo;
    // Start is called before the first frame update
    void Start()
    {
        conejo = GameObject.Find("mp_cm_warlock_01").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Shrinks by a fixed 0.3 per frame, not scaled by time. A radius of 1.0 goes 0.7, 0.4,
        // 0.1, -0.2 and then stops, because the check needs a positive radius.
        if (activo && this.gameObject.GetComponent<SphereCollider>().radius > 0)
        {
            this.gameObject.GetComponent<SphereCollider>().radius = this.gameObject.GetComponent<SphereCollider>().radius - 0.3f;
        }
        
    }
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "enemigo")
        {
            this.gameObject.GetComponent<SphereCollider>().enabled = true;
            GameObject go = collider.gameObject;
            go.GetComponent<Animator>().SetBool("morir", true);
            // Without its BoxCollider, the dying enemy stops making trigger contacts during the
            // two-second delay, so it is not counted again.
            Destroy(collider.gameObject.GetComponent<BoxCollider>());
            conejo.contadorEnemigosEliminados += 1;
            Destroy(go, 2f);
            this.gameObject.GetComponent<Lanzamiento>().efectividad = false;
            activo = true;
        }
    }
}
