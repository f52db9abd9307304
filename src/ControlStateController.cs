/*
 * Drives a UI element through Inactive, BringIn, Active and Dismiss by playing UITweener
 * components picked by their tweenGroup number. Awake collects tweeners from this object and, if
 * asked, its children, disables the bring-in and dismiss groups while Inactive, and caches anchors
 * and colliders. BringIn and Dismiss start their group and set the state. Update then polls until
 * no Once-style tweener is running, moves BringIn to Active or Dismiss to Inactive, and fires the
 * matching callback. Once the state is Inactive, LateUpdate disables the component. At low quality
 * the Immediate variants snap tweens to their end instead, unless spicalState is set.
 */
using UnityEngine;

[UnityEngine.AddComponentMenu("Scripts/UI/ControlStateController")]
public class ControlStateController : MonoBehaviour {
	public enum ControlState{
		Inactive,
		BringIn,
		Active,
		Dismiss,
	}

	/// <summary>
	/// Tweeners whose tweenGroup equals bringInTweenGroup play on BringIn, and those equal to
	/// dismissTweenGroup play on Dismiss.
	/// </summary>
	public int bringInTweenGroup = 2;
	public int dismissTweenGroup = 1;
	public bool findTweenersInChildren = true;
	/// <summary>
	/// When true, the whole hierarchy is activated on bring-in and deactivated by LateUpdate once
	/// the state is Inactive.
	/// </summary>
	public bool modifyActiveStateOfTweeners = false;
	public bool modifyActiveStateOfAnchors = true;
	public bool modifyActiveStateOfColliders = false;
	
	public System.Action<ControlStateController> OnBringInComplete;
	public System.Action<ControlStateController> OnDismissComplete;
	
	/// <summary>
	/// When true, SkipAnimation returns false, so tweens play whatever the quality level.
	/// </summary>
	public bool spicalState = false;
	private UIAnchor[] anchors;
	private Collider[] colliders;
	ControlState state = ControlState.Inactive;
	UITweener[] tweens;

	/// <summary>
	/// With the default groups, 1 makes the first tweener part of the dismiss group and 2 part of
	/// the bring-in group. Awake must already have filled tweens with at least one entry.
	/// </summary>
	public void SetTweenGroup(bool newPlayer)
	{
		tweens[0].tweenGroup = newPlayer? 1 : 2;
	}
	
	void Awake()
	{
		UITweener[] rootTweens = GetComponents<UITweener>();
		UITweener[] childTweens = null;
		if(findTweenersInChildren)
		{
			childTweens = GetComponentsInChildren<UITweener>(true);
		}
		// Root tweeners are copied first, so index 0 is a tweener on this object whenever one
		// exists.
		tweens = new UITweener[(rootTweens != null ? rootTweens.Length : 0) + (childTweens != null ? childTweens.Length : 0)];
		
		int index = 0;
		if(rootTweens != null) {
			for(int i=0; i<rootTweens.Length; ++i){
				tweens[index] = rootTweens[i];
				++ index;
			}
		}
		
		if(childTweens != null) {
			for(int i=0; i<childTweens.Length; ++i){
				tweens[index] = childTweens[i];
				++ index;
			}
		}

		// Both groups are disabled only while Inactive, so they do not play on their own before
		// BringIn or Dismiss starts them with Play.
		if(tweens != null && state == ControlState.Inactive)
		{
			foreach(UITweener tween in tweens)
			{
				if(tween != null && (tween.tweenGroup == bringInTweenGroup || tween.tweenGroup == dismissTweenGroup))
				{
					tween.enabled = false;
				}
			}
		}		
		// Update counts only Once-style tweeners as running, so any other style in either group is
		// reported here.
		foreach(UITweener tween in tweens)
		{
			if(tween != null && (tween.tweenGroup == bringInTweenGroup || tween.tweenGroup == dismissTweenGroup))
			{
				if(tween.style != UITweener.Style.Once)
				{
				  Debug.LogError(" UI TWEEN Style is not set to ONCE. \n Tweener Object name =  " + tween.gameObject.name + " \n Root Game object name" + this.gameObject.name);
				}
			}
		}

		if(modifyActiveStateOfAnchors)
		{
			anchors = GetComponentsInChildren<UIAnchor>(true);
			for(int i=0; i < anchors.Length; i++)
			{
				// Each anchor's Awake and Start are called directly, including anchors on inactive
				// children found with includeInactive.
				anchors[i].Awake();
				anchors[i].Start();
			}
		}
		if(modifyActiveStateOfColliders)
		{
			colliders = GetComponentsInChildren<Collider>(true);
		}
	}

	/// <summary>
	/// Starts the bring-in group only from Dismiss or Inactive, so a call while already in BringIn
	/// or Active does nothing unless animation is skipped.
	/// </summary>
	public void BringIn()
	{
		// When SkipAnimation is true the animation is skipped, and the Dismissed check is bypassed.
		if(SkipAnimation())
			BringInImmediate()
				;
		else if(Dismissed())
		{
			enabled = true;
			if(modifyActiveStateOfTweeners)
			{
				gameObject.SetActiveRecursively(true);
			}
			// tweens stays null until Awake runs, and Unity does not run it while the object has
			// never been active, so it is called here first.
			if(tweens == null)
			{
				Awake();
			}
			// Stop an unfinished dismiss so it does not run against the bring-in tween.
			if(state == ControlState.Dismiss)
			{
				DisableTweenGroup(dismissTweenGroup);
			}
			StartTweenGroup(bringInTweenGroup);
			// Anchors stay off while the element moves, and Update turns them back on when the
			// bring-in finishes.
			SetAnchorsActive(false);
			SetCollidersActive(true);
			state = ControlState.BringIn;
		}
	}
	
	public void BringInImmediate()
	{
		BringInImmediate(false);
	}

	/// <summary>
	/// Snaps to the bring-in end pose but still sets BringIn, so the next Update can move to Active
	/// and fire OnBringInComplete if no other Once tweener is running.
	/// </summary>
	public void BringInImmediate(bool refreshAnchors)
	{
		enabled = true;
		if(modifyActiveStateOfTweeners)
		{
			gameObject.SetActiveRecursively(true);
		}
		if(tweens == null)
		{
			Awake();
		}
		SnapTweenGroup(bringInTweenGroup);
		SetAnchorsActive(true);
		SetCollidersActive(true);
		if(refreshAnchors)
		{
			RefreshAnchors();
		}
		state = ControlState.BringIn;
	}

	/// <summary>
	/// Resets and disables every tweener in the given group, which cuts short the opposite
	/// transition before a new one starts.
	/// </summary>
	public void DisableTweenGroup(int tweenGroup)
	{
		for(int i=0; i<tweens.Length; ++i) {
			if(tweens[i] != null && tweens[i].tweenGroup == tweenGroup) {
				if(tweens[i] != null)
				{
					tweens[i].Reset();
				}
				if(tweens[i] != null)
				{
					tweens[i].enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Acts only when not already Dismissed, so repeated calls during a dismiss do not restart it.
	/// </summary>
	public void Dismiss()
	{
		if (SkipAnimation())
		{
			DismissImmediate();
		}
		else if(!Dismissed())
		{
			enabled = true;
			if(tweens == null)
			{
				Awake();
			}
			if(state == ControlState.BringIn)
			{
				DisableTweenGroup(bringInTweenGroup);
			}
			StartTweenGroup(dismissTweenGroup);
			SetAnchorsActive(false);
			SetCollidersActive(false);
			state = ControlState.Dismiss;
		}
	}

	/// <summary>
	/// Counts both Dismiss and Inactive, so BringIn and Dismiss use it as their guard.
	/// </summary>
	public bool Dismissed()
	{
		return (state == ControlState.Dismiss || state == ControlState.Inactive);
	}

	/// <summary>
	/// Unlike BringInImmediate, goes straight to Inactive and fires OnDismissComplete at once.
	/// LateUpdate then disables the component.
	/// </summary>
	public void DismissImmediate()
	{
		enabled = true;
		if(tweens == null)
		{
			Awake();
		}
		SnapTweenGroup(dismissTweenGroup);
		SetAnchorsActive(false);
		SetCollidersActive(false);
		state = ControlState.Inactive;
		if(OnDismissComplete != null)
		{
			OnDismissComplete(this);
		}
	}
	
	public void Init()
	{
		enabled = true;
		if(modifyActiveStateOfTweeners)
		{
			gameObject.SetActiveRecursively(true);
		}
		if(tweens == null)
		{
			Awake();
		}
		SetAnchorsActive(true);
		// SendMessage runs Update on every script of this object immediately, without waiting for
		// the next frame.
		SendMessage("Update", SendMessageOptions.DontRequireReceiver);
	}

	bool SkipAnimation()
	{
		if(spicalState)
			return false;
		// Animation is skipped at LOW quality or below.
		return(QualityManager.CurrentQuality <= QualityManager.EQuality.LOW);
	}
	
	void LateUpdate()
	{
		if(state == ControlState.Inactive)
		{
			if(modifyActiveStateOfTweeners)
			{
				gameObject.SetActiveRecursively(false);
				
				// A widget or panel left at alpha 0 is set back to 1, so it is not invisible at
				// its next activation.
				if (gameObject.GetComponent<UIWidget>() != null)
				{
					gameObject.GetComponent<UIWidget>().SetDirty();
					if(gameObject.GetComponent<UIWidget>().alpha == 0)
					{
						gameObject.GetComponent<UIWidget>().alpha = 1;
					}
				}
				if(gameObject.GetComponent<UIPanel>()!=null)
				{
					if(gameObject.GetComponent<UIPanel>().alpha == 0)
					{
						gameObject.GetComponent<UIPanel>().alpha = 1;
					}
					gameObject.GetComponent<UIPanel>().SetDirty();
				}
			}
			// Disabling stops Update and LateUpdate until BringIn, Dismiss, Init or an Immediate
			// call sets enabled again.
			enabled = false;
		}
	}
	
	void RefreshAnchors()
	{
		if(modifyActiveStateOfAnchors)
		{
			foreach(UIAnchor anchor in anchors)
			{
				if(anchor != null)
				{
					anchor.SendMessage("Update");
				}
			}
		}
	}
	
	void SetAnchorsActive(bool active)
	{
		if(modifyActiveStateOfAnchors)
		{
			foreach(UIAnchor anchor in anchors)
			{
				if(anchor != null)
				{
					anchor.enabled = active;
				}
			}
		}
	}
	
	void SetCollidersActive(bool active)
	{
		// colliders is null unless modifyActiveStateOfColliders was true during Awake, and then
		// this does nothing.
		if(colliders != null)
		{
        for(int i=0; i < colliders.Length; i++)
        {
            if(colliders[i] != null)
            {
                colliders[i].enabled = active;
            }
        }
		}
	}

	
	/// <summary>
	/// Samples each tweener at factor 1 as finished and disables it, so it holds its end value
	/// without playing.
	/// </summary>
	void SnapTweenGroup(int group)
	{
		foreach(UITweener tween in tweens)
		{
			if(tween != null && tween.tweenGroup == group)
			{
				tween.Play(false);
				tween.Sample(1.0f, true);
				tween.enabled = false;
			}
		}
	}

	void StartTweenGroup(int group)
	{
		foreach(UITweener tween in tweens)
		{
			if(tween != null && tween.tweenGroup == group)
			{
				// Resetting first restarts the tween from its start value, even if it has run
				// before.
				tween.ResetToBeginning();
				tween.Play(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(tweens != null)
		{
			bool anyRunning = false;
			foreach(UITweener tween in tweens)
			{
				// A group counts as finished once all its Once tweeners are disabled or their
				// objects are inactive.
				if(tween != null && tween.style == UITweener.Style.Once && tween.enabled && tween.gameObject.active)
				{
					anyRunning = true;
					break;
				}
			}
			if(!anyRunning)
			{
				if(state == ControlState.Dismiss)
				{
					state = ControlState.Inactive;
					if(OnDismissComplete != null)
					{
						OnDismissComplete(this);
					}
				}
				else if(state == ControlState.BringIn)
				{
					SetAnchorsActive(true);
					state = ControlState.Active;
					if(modifyActiveStateOfColliders)
					{
						// Colliders are switched off and on again once the element is Active.
						SetCollidersActive(false);
						SetCollidersActive(true);
					}
					if(OnBringInComplete != null)
					{
						// The parent transform must exist. Its panel is marked dirty, or this
						// widget is if the parent has no panel.
						if(this.transform.parent.gameObject.GetComponent<UIPanel>()!=null)
						{
							this.transform.parent.gameObject.GetComponent<UIPanel>().SetDirty();
						}
						else
						{
							if(this.GetComponent<UIWidget>()!=null)
							{
							    this.GetComponent<UIWidget>().SetDirty();
							}
						}
						OnBringInComplete(this);
					}
				}
			}
		}
	}

	/// <summary>
	/// The setter writes the state directly, without playing tweens or firing callbacks.
	/// </summary>
	public ControlState State
	{
		get
		{
			return state;
		}

		set
		{
			state = value;
		}
	}
}
