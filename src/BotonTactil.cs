/*
 * Touch button that keeps pulsado true from pointer down until pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BotonTactil : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
  
    public bool pulsado;
    public GameObject scriptContainer;

    public void OnPointerDown(PointerEventData eventData)
    {
         pulsado = true;
        // Each press calls Spawn once on scriptContainer's SpawnBall; holding does not repeat it.
        scriptContainer.GetComponent<SpawnBall>().Spawn();

      
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        pulsado = false;
    }
}
