/*
 * Scales positions from an 800 by 480 reference layout to the screen, so x 400 becomes half of
 * Screen.width.
 */
using UnityEngine;


public class Utils
{
    public static float getX(float valX)
    {
        float t = valX / 800 * 100;

        return ((t / 100) * Screen.width);

    }

    public static float getY(float valY)
    {

        float t = (valY / 480) * 100;
        return ((t / 100f) * Screen.height);

    }


    public bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}
