/*
 * Each press of the space key saves a PNG screenshot named with the current 12-hour clock time.
 */
using UnityEngine;

public class Screenshot : MonoBehaviour
{
    
    private void Update()
    {
        if(Input.GetKeyDown("space"))
        {
            string currentTime = System.DateTime.Now.ToString("hh_mm_ss");
            ScreenCapture.CaptureScreenshot("captura_" + currentTime + ".png");
        }
    }
}
