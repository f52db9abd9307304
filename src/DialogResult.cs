/// <summary>
/// Match result popup; the back key closes it. The result itself is shown by RewardMenu.
/// </summary>
public class DialogResult : UIDialog
{
}
