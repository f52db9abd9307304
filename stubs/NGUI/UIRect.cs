// Replacement for the NGUI widget library (UIRect, UIWidget, UIPanel); not the real library. Widgets keep what is set on them.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();

	// Anchors all four sides to target; null detaches them.
	public void SetAnchor(Transform target)
	{
		leftAnchor.target = rightAnchor.target = topAnchor.target = bottomAnchor.target = target;
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void SetDirty() { }
}

public class UIPanel : UIRect
{
	public float alpha = 1f;

	public void SetDirty() { }
}
