/*
 * A single event that subscribers can attach to; nothing else.
 */
using System;

public class GameGUI
{
    public event Action MainMenu_Button_Pause_OnClick;
}
