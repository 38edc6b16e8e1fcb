/*
 * Raises its event when the mouse goes down on the object, if subscribed.
 */
using System;
using UnityEngine;

public class Dailogesbutton : MonoBehaviour
{
    public event Action Touch_down_click;

    void OnMouseDown()
    {
        if (Touch_down_click != null)
        {
            Touch_down_click();
        }
    }
}
