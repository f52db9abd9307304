using UnityEngine;

/// <summary>
/// One row of the stadium level table: the level and the gems it yields per collection.
/// </summary>
public class FieldItem : MonoBehaviour
{
	public UILabel labelLevel;
	public UILabel labelNum;

	public void Set(int level, int gems)
	{
		labelLevel.text = "LEVEL." + level;
		labelNum.text = "X" + gems;
	}
}
