using UnityEngine;

/// <summary>
/// The game's dialogs are drawn from their owner's OnGUI while isShown.
/// </summary>
public class Dialog
{
    public bool isShown;

    public void Hide()
    {
        isShown = false;
    }

    /// <summary>
    /// A button in the dialog's bottom row, at x on the 800x480 design screen.
    /// </summary>
    protected bool Button(float x, string text)
    {
        return GUI.Button(new Rect(Utils.getX(x), Utils.getY(320), Utils.getX(120), Utils.getY(60)), text);
    }
}
