/*
 * Setup shows the first draft type that has a positive count, keeping only its icon and an X-count
 * label. Go opens the draft screen and closes the dialog.
 */
using UnityEngine;

public class DialogLose : UIDialog
{
	public GameObject[] obj;

	public UILabel labelNum;

	public UILabel labelBg;

	public void GoAction()
	{
		ShellManager.instance.DraftPressed();
		Close();
	}

	public void SetObj(int x)
	{
		for (int i = 0; i < obj.Length; i++)
		{
			if (i != x)
			{
				obj[i].SetActiveRecursively(false);
			}
		}
	}

	public void Setup()
	{
		for (int i = 0; i < 4; i++)
		{
			// With draftNum {0, 2, 0, 5}, the loop stops at index 1 and shows X2. With all four at
			// zero, obj[0] stays and both count labels are hidden.
			if (AppManager.instance.StoreManager.myTeamData.draftNum[i] > 0)
			{
				labelNum.text = "X" + AppManager.instance.StoreManager.myTeamData.draftNum[i];
				SetObj(i);
				return;
			}
		}
		SetObj(0);
		labelBg.gameObject.SetActiveRecursively(false);
		labelNum.gameObject.SetActiveRecursively(false);
	}
}
