using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical list: each row added goes under the table, itemHeight below the one before.
/// </summary>
public class UIVTable : MonoBehaviour
{
	public float itemHeight = 100f;

	private List<GameObject> items = new List<GameObject>();

	/// <summary>
	/// key is the row's player or item id, or string.Empty for a title row; the order of adding
	/// gives the order shown.
	/// </summary>
	public void AddItem(GameObject item, object key)
	{
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0f, -itemHeight * items.Count, 0f);
		item.transform.localScale = Vector3.one;
		items.Add(item);
	}

	public void Clear()
	{
		for (int i = 0; i < items.Count; i++)
		{
			DestroyImmediate(items[i]);
		}
		items.Clear();
	}

	/// <summary>
	/// 0 shows the first row at the top.
	/// </summary>
	public void SetScrollY(float y)
	{
		Vector3 pos = transform.localPosition;
		pos.y = y;
		transform.localPosition = pos;
	}
}
