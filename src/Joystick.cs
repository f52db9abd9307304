/*
 * Provides a floating on-screen joystick driven by NGUI press and drag events. A press records its
 * touch ID, moves the widget under the finger and shows it. Drags from that same touch move the
 * thumb, clamped to radius, and raise the static onJoystickMove event with the offset. Releasing
 * that touch hides the widget again and raises onJoystickStop with zero. While hidden, the widget
 * stays as a large, nearly transparent area.
 */
using UnityEngine;

public class Joystick : MonoBehaviour 
{
	public delegate void JoystickHandler(Vector3 offset);
	public static event JoystickHandler onJoystickMove;
    public static event JoystickHandler onJoystickStop;
	
	public UIWidget widget;
	public UISprite thumb;
	
	public Transform anchorTarget;
	public Camera uiCamera;
	
	public int radius = 64;
	
	/// <summary>
	/// Stays -1 until the first press; after that, only the touch recorded here drives drags and
	/// the release.
	/// </summary>
	private int touchID = -1;
	private bool onPressed;
	private Transform myTrans;
	
	void Awake()
	{
		myTrans = transform;
        InitJoystick();
	}

    void HideJoyStick()
    {
        SetAnchor(null);
        widget.alpha = 0.01f;
        // When hidden, the width is a third of 800 scaled by screenWidthFit, and the height is
        // 240.
        widget.width = (int)(800.0f * GlobalScrInfo.screenWidthFit / 3.0f);
        widget.height = 480 / 2;
        widget.transform.localPosition = Vector3.left * widget.width + Vector3.down * 480.0f / 4;
    }

	void InitJoystick () 
	{		
        HideJoyStick();
	}
	
	void MoveThumb()
	{
		Vector3 wPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
		Vector3 cPos = myTrans.InverseTransformPoint(wPos);
		
        // Clamp example: with radius 64, an offset of (96, 72, 0) has length 120 and becomes
        // (51.2, 38.4, 0).
        if (cPos.magnitude > radius)
        {
            cPos = cPos.normalized * radius;
        }
		
		
		thumb.transform.localPosition = cPos;
		
		if(onJoystickMove != null)
		{
			onJoystickMove(cPos);
		}
	}

    public void OnClick()
    {
        RaycastHit hit;
        int layerMask = (1 << 10) + (1 << 19);
        float maxDistance = 100.0f;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, maxDistance, layerMask))
        {
        }
    }
	
	void OnDestroy () 
	{
		// The events are static, so clearing them here removes every subscriber, including those
		// added for other instances.
		onJoystickMove = null;
        onJoystickStop = null;
	}
	
	public void OnDrag (Vector2 delta) 
	{
		if(touchID == UICamera.currentTouchID)
		{
			MoveThumb();
		}
	}
	
	public void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			// A second press while one is already held is ignored, so the first touch keeps
			// control.
			if(!onPressed)
			{
				onPressed = true;
				touchID = UICamera.currentTouchID;
				ShowJoyStick(UICamera.currentTouch.pos);
			}
		}
		else
		{
			if(touchID == UICamera.currentTouchID)
			{
				onPressed = false;
				HideJoyStick();

                if (onJoystickStop != null)
                {
                    onJoystickStop(Vector3.zero);
                }
			}
		}
	}
	
	void SetAnchor(Transform target)
	{
		widget.SetAnchor(target);
		
		if(target != null)
		{
			widget.leftAnchor.absolute = 0;
			widget.rightAnchor.absolute = 0;
			widget.topAnchor.absolute = 0;
			widget.bottomAnchor.absolute = 0;
		}
	}
	
	void ShowJoyStick(Vector3 pos)
	{ 
		SetAnchor(null);
		widget.width = 2 * radius;
		widget.height = 2 * radius;
		
		// Keeps the centre at least halfR from the left, bottom and top screen edges; the right
		// edge is not clamped.
		float halfR = radius / GlobalScrInfo.pixelAdjust;
		pos.x = (pos.x <= halfR) ? halfR : pos.x;
		pos.y = (pos.y <= halfR) ? halfR : pos.y;
		
		pos.y = (pos.y >= Screen.height - halfR) ? Screen.height - halfR : pos.y;
		
		Vector3 wPos = uiCamera.ScreenToWorldPoint(pos);
		Vector3 cPos = myTrans.parent.InverseTransformPoint(wPos);
		
		widget.transform.localPosition = cPos;
		
		// The thumb is placed at the touch point right away, so a press alone already raises
		// onJoystickMove.
		MoveThumb();
		
		widget.alpha = 1;
	}
}
