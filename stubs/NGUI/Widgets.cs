// Replacement for the NGUI widget library (label, sprite, texture, button, anchor, camera); not the real library.
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
}

// Screen anchoring is not modelled: the methods exist so callers can run them.
public class UIAnchor : MonoBehaviour
{
	public void Awake() { }
	public void Start() { }
	void Update() { }
}

// Holds the touch being dispatched; the host sets these before calling OnPress/OnDrag/OnClick.
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static int currentTouchID = -1;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}
