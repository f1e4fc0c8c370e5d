using UnityEngine;

public class EliminarDragon : MonoBehaviour
{

    public AudioSource audioMuerteDragon1;
    public AudioSource audioMuerteDragon2;

    //Eliminar este objeto en concreto al colisionar con una bola. 
    void OnCollisionEnter(Collision collision){

        // Random.value lies in [0, 1], so each death sound plays about half the time.
        float r = Random.value;

        if(r < 0.5)
        {
            audioMuerteDragon1.Play();
        }
        else
        {
            audioMuerteDragon2.Play();
        }


        // Any collision destroys the dragon, because the other object is never checked.
        Destroy(this.gameObject); 
    }
}
