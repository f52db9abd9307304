using UnityEngine;

/// <summary>
/// The team's uniforms, or its bats when ShellManager.isBat was set (the store's bat button);
/// choosing an owned one makes it the team's. Nothing is sold here: bats come from rewards.
/// </summary>
public class UniformMenu : ShellMenu
{
	public UILabel labelTitle;
	/// <summary>
	/// One line per uniform or bat, id 1 first.
	/// </summary>
	public UILabel[] labelItem;
	public UITexture picture;

	private bool isBat;

	public override void OnEnter()
	{
		base.OnEnter();
		isBat = ShellManager.instance.isBat;
		ShellManager.instance.isBat = false;
		Refresh();
	}

	public override void Refresh()
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		bool[] owned = isBat ? team.batItem : team.uniformItem;
		int chosen = isBat ? team.bat : team.uniform;
		labelTitle.text = isBat ? "BATS" : "UNIFORMS";
		for (int i = 0; i < labelItem.Length; i++)
		{
			labelItem[i].text = (isBat ? "BAT " : "UNIFORM ") + (i + 1) + (i + 1 == chosen ? " IN USE" : owned[i + 1] ? " OWNED" : " LOCKED");
		}
		if (isBat)
		{
			picture.mainTexture = Resources.Load("Bat/bat" + AppManager.instance.StorageManager.BatDataList.GetArtId(team.bat)) as Texture;
		}
	}

	/// <summary>
	/// id 1 to 6; one not owned shows the not-available note.
	/// </summary>
	public void ChooseAction(int id)
	{
		MyTeamData team = AppManager.instance.StoreManager.myTeamData;
		if (!(isBat ? team.batItem : team.uniformItem)[id])
		{
			ShellManager.instance.ShowNotDialogLog();
			return;
		}
		if (isBat)
		{
			team.bat = id;
		}
		else
		{
			team.uniform = id;
		}
		AppManager.instance.StoreManager.Save();
		Refresh();
	}
}
