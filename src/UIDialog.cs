using UnityEngine;

/// <summary>
/// Base of the popups. controller is the child panel that animates in. Each dialog is a fresh
/// Instantiate, so Close destroys it.
/// </summary>
public class UIDialog : MonoBehaviour
{
	public ControlStateController controller;

	/// <summary>
	/// The root object goes on the stack, since the back key looks up its UIDialog component.
	/// </summary>
	public void Show()
	{
		controller.BringIn();
		BackKeyManager.Instance.AddToStack(gameObject);
	}

	/// <summary>
	/// Destroys at once, so the dialog's Update does not run again after Close.
	/// </summary>
	public void Close()
	{
		BackKeyManager.Instance.RemoveFromStack(gameObject);
		DestroyImmediate(gameObject);
	}
}
