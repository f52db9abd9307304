/*
 * A base for shell menu headers. It has empty virtual lifecycle hooks for subclasses to override,
 * plus tab highlighting.
 */
using UnityEngine;

public class ShellHeader: MonoBehaviour {
	public ControlStateController mainController;
	public ShellManager parent;
	public GameObject[] TabForegrounds;
	public GameObject[] TabInactiveStates;
	public virtual void Init()
    {
    }
    public virtual void OnEnter()
    {
    }
	public virtual void OnExit() {
	}
	/// <summary>
	/// First resets every tab to inactive, then highlights the given index. An index outside either
	/// array, such as -1, leaves all tabs inactive.
	/// </summary>
	public virtual void SetActiveTabIndex(int index) {
		for (int i = 0; i < this.TabForegrounds.Length; i++) {
			this.TabForegrounds[i].SetActiveRecursively(false);
		}
		for (int j = 0; j < this.TabInactiveStates.Length; j++) {
			this.TabInactiveStates[j].SetActiveRecursively(true);
		}
		if (index >= 0 && index < this.TabForegrounds.Length && index < this.TabInactiveStates.Length) {
			this.TabForegrounds[index].SetActiveRecursively(true);
			this.TabInactiveStates[index].SetActiveRecursively(false);
		}
	}
	public ControlStateController Controller {
		get {
			return this.mainController;
		}
	}
}
