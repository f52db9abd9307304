/*
 * Setup builds ten rows from the fieldItem template under parent, each placed height lower than
 * the one before and given its level and GlobeData.fieldGet[level], so fieldGet needs indexes 1 to
 * 10.
 */
using UnityEngine;

public class DialogFieldLevel : UIDialog
{
	public GameObject fieldItem;

	public Transform parent;

	public int height;

	public void Setup()
	{
		for (int level = 1; level <= 10; level++)
		{
			GameObject row = Object.Instantiate(fieldItem) as GameObject;
			row.transform.parent = parent;
			row.transform.localPosition = new Vector3(0f, -height * (level - 1), 0f);
			row.transform.localScale = Vector3.one;
			FieldItem item = row.GetComponent<FieldItem>();
			if (item != null)
			{
				item.Set(level, GlobeData.fieldGet[level]);
			}
		}
	}
}
