/*
 * Holds a star sprite and an array of star objects for a level button.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{
    public Sprite star;
    public GameObject[] stars;
}
