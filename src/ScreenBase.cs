/*
 * Lets any screen ask for a screen to be shown or hidden after a delay, by raising one static
 * event shared by all ScreenBase instances; with no subscriber, nothing happens.
 */
using System;
using UnityEngine;

public class ScreenBase : MonoBehaviour
{
    public static event Action<ScreenType, bool, float> ToggleScreen;
    public void OnToggleScreen(ScreenType screenType, bool toggle, float waitTime)
    {
        if (ToggleScreen != null)
        {
            ToggleScreen(screenType, toggle, waitTime);
        }
    }   
}
