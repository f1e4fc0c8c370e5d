/*
 * hayDragon is set on each collision start and cleared on each collision end.
 */
using UnityEngine;

public class ComprobarSpawn : MonoBehaviour
{
    public bool hayDragon = false;

    void OnCollisionEnter(Collision collision){

        hayDragon = true;

    }

    void OnCollisionExit(Collision collision){

        hayDragon = false;

    }
}
