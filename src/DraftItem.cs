using UnityEngine;

/// <summary>
/// Draft store row for draft type id 0 to 3: its icon, the picks owned and the spin button.
/// </summary>
public class DraftItem : MonoBehaviour
{
	public GameObject[] obj;
	public UILabel ownNum;

	private int id;

	public void Set(int id)
	{
		this.id = id;
		for (int i = 0; i < obj.Length; i++)
		{
			obj[i].SetActiveRecursively(i == id);
		}
		ownNum.text = "YOU OWN:" + AppManager.instance.StoreManager.myTeamData.draftNum[id];
	}

	/// <summary>
	/// With no pick of this type it shows the not-enough note.
	/// </summary>
	public void SpinAction()
	{
		if (AppManager.instance.StoreManager.myTeamData.draftNum[id] == 0)
		{
			ShellManager.instance.ShowNotEnoughLog();
			return;
		}
		ShellManager.instance.ShowDialogDraftSpin(id);
	}
}
