/*
 * Sets the title label of a roster list's section row, created by TeamMenu.AddRosterTitle.
 */
using UnityEngine;

public class TeamRosterSectionTitleItem : MonoBehaviour
{
	public UILabel labelTitle;

	public void Set(string title)
	{
		labelTitle.text = title;
	}
}
