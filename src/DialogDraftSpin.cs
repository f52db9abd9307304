using UnityEngine;

/// <summary>
/// Spends a pick of draft type id, draws a player, puts him on the team and shows him.
/// </summary>
public class DialogDraftSpin : UIDialog
{
	public void Set(int id)
	{
		throw new System.NotImplementedException("later issue");
	}
}
