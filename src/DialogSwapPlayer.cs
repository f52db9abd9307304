using System;
using UnityEngine;

/// <summary>
/// Lists the players that can take player id's place; picking one calls callback(id, other) and
/// closes.
/// </summary>
public class DialogSwapPlayer : UIDialog
{
	public void Set(int id, Action<int, int> callback)
	{
		throw new NotImplementedException("later issue");
	}
}
