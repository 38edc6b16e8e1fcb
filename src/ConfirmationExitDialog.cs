/*
 * Draws Yes and No buttons in the bottom row on each GUI pass; a click raises the matching event
 * when it has subscribers.
 */
using System;

public class ConfirmationExitDialog : Dialog
{
    public event Action Exit_Button_Yes_OnClick;
    public event Action Exit_Button_No_OnClick;

    public void OnGUI()
    {
        if (Button(260, "Yes") && Exit_Button_Yes_OnClick != null)
        {
            Exit_Button_Yes_OnClick();
        }
        if (Button(420, "No") && Exit_Button_No_OnClick != null)
        {
            Exit_Button_No_OnClick();
        }
    }
}
