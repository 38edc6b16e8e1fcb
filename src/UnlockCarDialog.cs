/// <summary>
/// A dialog with only the show flag, Hide and button helper it inherits.
/// </summary>
public class UnlockCarDialog : Dialog
{
}
