/*
 * Draws Restart, Main menu and Next across the bottom row, at x 180, 340 and 500 on the 800-wide
 * design screen, and raises the event of any button clicked that frame.
 */
using System;

public class GameOverDialog : Dialog
{
    public event Action Button_Restart_OnClick;
    public event Action Button_MainMenu_OnClick;
    public event Action Button_Next_OnClick;

    public void OnGUI()
    {
        if (Button(180, "Restart") && Button_Restart_OnClick != null)
        {
            Button_Restart_OnClick();
        }
        if (Button(340, "Main menu") && Button_MainMenu_OnClick != null)
        {
            Button_MainMenu_OnClick();
        }
        if (Button(500, "Next") && Button_Next_OnClick != null)
        {
            Button_Next_OnClick();
        }
    }
}
