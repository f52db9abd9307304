using UnityEngine;

public class DialogFieldLevel : UIDialog
{
	public GameObject fieldItem;

	public Transform parent;

	public int height;

	/// <summary>
	/// Adds one row per level from 1 to 10, each placed height units below the previous one. Row 1
	/// sits at y 0 and row 3 at y -2*height.
	/// </summary>
	public void Setup()
	{
		for (int num = 1; num <= 10; num++)
		{
			GameObject gameObject = Object.Instantiate(fieldItem) as GameObject;
			gameObject.transform.parent = parent;
			gameObject.transform.localPosition = new Vector3(0f, -height * (num - 1), 0f);
			gameObject.transform.localScale = Vector3.one;
			FieldItem component = gameObject.GetComponent<FieldItem>();
			if (component != null)
			{
				component.Set(num, GlobeData.fieldGet[num]);
			}
		}
	}
}
