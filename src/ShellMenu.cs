using UnityEngine;

/// <summary>
/// One screen of the menu scene. ShellManager runs Init once (not for the first screen), then
/// OnEnter and OnExit as screens change; header and subHeader with their tab indexes say which
/// header tabs the screen shows.
/// </summary>
public class ShellMenu : MonoBehaviour
{
	public ControlStateController mainController;
	public ShellHeader header;
	public ShellHeader subHeader;
	public int headerIndex;
	public int subHeaderIndex;

	public virtual void Init()
	{
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnExit()
	{
	}

	public virtual void Refresh()
	{
	}

	/// <summary>
	/// On the phone a row hands its drags to the list so the list scrolls. The UI here has no drag
	/// input, so there is nothing to forward.
	/// </summary>
	public void SetForwardEventsTarget(GameObject item, GameObject target)
	{
	}

	public ControlStateController Controller
	{
		get
		{
			return this.mainController;
		}
	}
}
