/*
 * Casts the spell whose touch button reports pulsado. Spawn reads the spawnPoderes pose. For each
 * pressed button whose mana requirement is met, it destroys any ball found under the bolaAzul,
 * bolaVerde and bolaRoja tags, moves this object to that pose and instantiates the matching ball
 * there. It then plays that spell's sound and leaves only its floor effect active. The three
 * checks are separate ifs, so several can run in one call.
 */
using UnityEngine;

public class SpawnBall : MonoBehaviour
{
    private SwipeScript swipe;
    public GameObject greenSpell, blueSpell, redSpell, ball, ball2, ball3;
    public GameObject efectoSueloConejoVerde;
    public GameObject efectoSueloConejoAzul;
    public GameObject efectoSueloConejoRojo;
    public AudioSource audioHechizoHielo;
    public AudioSource audioHechizoNaturaleza;
    public AudioSource audioHechizoFuego;
    public Transform spawnPoderes;
   

     /// <summary>
     /// controladorMana.Mana is only compared here, never changed.
     /// </summary>
     public void Spawn()
    {   
            Vector3 posi = spawnPoderes.GetComponent<Transform>().position;                                  //Se obtiene la posicion de spawnPoderes
            Quaternion ro = spawnPoderes.GetComponent<Transform>().rotation;                                 //Se obtiene la rotacion de spawnPoderes
            
        // Green has no mana requirement. When several buttons are pressed, the blocks run in the
        // order green, blue, red, so the last one to run decides which floor effect ends up
        // active.
        if(greenSpell.GetComponent<BotonTactil>().pulsado)                                                   //Se verifica que se ha pulsado el hechizo verde
            {   
                if(GameObject.FindWithTag("bolaAzul")){
                    Destroy(GameObject.FindWithTag("bolaAzul"));
                }
                if(GameObject.FindWithTag("bolaVerde")){
                    Destroy(GameObject.FindWithTag("bolaVerde"));
                }
                if(GameObject.FindWithTag("bolaRoja")){
                    Destroy(GameObject.FindWithTag("bolaRoja"));
                }
                
                // The assignments inside the call move this object to posi and ro and also pass
                // those values on, so the ball appears at the spawnPoderes pose.
                Instantiate(ball, transform.position = posi, transform.rotation = ro);                   //Se mueve este objeto a posi y ro y se instancia una bola ahi
                //efectos sonoros de los ataques
                audioHechizoNaturaleza.Play();
                //efecto que aparecerá en el suelo con la magia del conejo
                efectoSueloConejoVerde.SetActive(true);
                // Only one floor effect stays active, the one matching the spell just cast.
                efectoSueloConejoAzul.SetActive(false);
                efectoSueloConejoRojo.SetActive(false);
            }
        // Blue needs Mana of at least 2 and red at least 3, so with Mana = 2 blue can be cast but
        // red cannot.
        if(blueSpell.GetComponent<BotonTactil>().pulsado && controladorMana.Mana>=2)
            {   
                if(GameObject.FindWithTag("bolaAzul")){
                    Destroy(GameObject.FindWithTag("bolaAzul"));
                }
                if(GameObject.FindWithTag("bolaVerde")){
                    Destroy(GameObject.FindWithTag("bolaVerde"));
                }
                if(GameObject.FindWithTag("bolaRoja")){
                    Destroy(GameObject.FindWithTag("bolaRoja"));
                }       
                                          
                // Same placement as the green ball: this object moves to the spawnPoderes pose and
                // the ball is created there.
                Instantiate(ball2, transform.position = posi, transform.rotation = ro);
                audioHechizoHielo.Play();
                //efecto que aparecerá en el suelo con la magia del conejo
                efectoSueloConejoVerde.SetActive(false);
                efectoSueloConejoAzul.SetActive(true);
                efectoSueloConejoRojo.SetActive(false);
            }
        // Red checks its own tag first, but the effect is the same as the other blocks: whatever
        // is found under each of the three ball tags is destroyed before the new ball is made.
        if(redSpell.GetComponent<BotonTactil>().pulsado && controladorMana.Mana>=3)
            {  
                if(GameObject.FindWithTag("bolaRoja")){
                    Destroy(GameObject.FindWithTag("bolaRoja"));
                }
                if(GameObject.FindWithTag("bolaVerde")){
                    Destroy(GameObject.FindWithTag("bolaVerde"));
                }
                if(GameObject.FindWithTag("bolaAzul")){
                    Destroy(GameObject.FindWithTag("bolaAzul"));
                }   
                   
                Instantiate(ball3, transform.position = posi, transform.rotation = ro);
                audioHechizoFuego.Play();
                efectoSueloConejoVerde.SetActive(false);
                efectoSueloConejoAzul.SetActive(false);
                efectoSueloConejoRojo.SetActive(true);
            }
            
         
    }
  
    

}
