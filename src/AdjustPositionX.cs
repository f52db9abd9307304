using UnityEngine;

/// <summary>
/// Keeps a popup's x offset in proportion to the screen width. ShellManager calls Awake again
/// after parenting the popup.
/// </summary>
public class AdjustPositionX : MonoBehaviour
{
	/// <summary>
	/// Offset on an 800-wide layout.
	/// </summary>
	public float x;

	public void Awake()
	{
		transform.localScale = Vector3.one;
		Vector3 pos = transform.localPosition;
		pos.x = x * GlobalScrInfo.screenWidthFit;
		transform.localPosition = pos;
	}
}
