/*
 * On each GUI pass it draws Yes at x 260 and No at 420, raising the matching event for a click
 * when subscribed.
 */
using System;

public class ConfirmationRestartDialog : Dialog
{
    public event Action Restart_Button_Yes_OnClick;
    public event Action Restart_Button_No_OnClick;

    public void OnGUI()
    {
        if (Button(260, "Yes") && Restart_Button_Yes_OnClick != null)
        {
            Restart_Button_Yes_OnClick();
        }
        if (Button(420, "No") && Restart_Button_No_OnClick != null)
        {
            Restart_Button_No_OnClick();
        }
    }
}
