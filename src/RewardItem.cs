using UnityEngine;

/// <summary>
/// A reward cell: nine icons (0-2 boosts, from 3 draft picks, 7 money, 8 gems) and the count.
/// </summary>
public class RewardItem : MonoBehaviour
{
	public GameObject[] obj;
	public UILabel labelNum;

	public void SetFalse()
	{
		for (int i = 0; i < obj.Length; i++)
		{
			obj[i].SetActiveRecursively(false);
		}
	}
}
