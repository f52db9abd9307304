using System;
using UnityEngine;

/// <summary>
/// Controls pitching bar animations.
/// </summary>
public class PitchController : MonoBehaviour
{
    /// <summary>
    /// All tween durations.  This is used to track time because tween.duration is
    /// set to zero after animation is complete.
    /// </summary>
    private float[] listDuration;

    /// <summary>
    /// Tween delays according to tween order in inspector.
    /// </summary>
    private float[] listDelay;

    /// <summary>
    /// Tween array.  One for each of the four bar elements.
    /// </summary>
    private UITweener[] tweens;

    public int bringInTweenGroup = 1;
    public int goodDismissTweenGroup = 2;
    public int badDismissTweenGroup = 3;
    public bool findTweenersInChildren = true;

    /// <summary>
    /// Set from Awake.  Collects tween durations since they are reset just before
    /// used in BringIn() method.
    /// </summary>
    private void Awake()
    {
        UITweener[] ownTweens = base.GetComponents<UITweener>();
        UITweener[] childTweens = null;
        if (this.findTweenersInChildren)
        {
            childTweens = base.GetComponentsInChildren<UITweener>(true);
        }

        // Tweens on this object come first, followed by those found in children, including
        // inactive children.
        this.tweens = new UITweener[((ownTweens == null) ? 0 : ownTweens.Length) + ((childTweens == null) ? 0 : childTweens.Length)];
        int tweenIndex = 0;
        if (ownTweens != null)
        {
            for (int i = 0; i < ownTweens.Length; i++)
            {
                this.tweens[tweenIndex] = ownTweens[i];
                ++tweenIndex;
            }
        }
        if (childTweens != null)
        {
            for (int i = 0; i < childTweens.Length; i++)
            {
                this.tweens[tweenIndex] = childTweens[i];
                ++tweenIndex;
            }
        }

        // There is room for 20 bring-in tweens; more would run past these buffers.
        listDuration = new float[20];
        listDelay = new float[20];       
        // Hook out the default behaviors of the tweens.
        int bufIndex = 0;
        if (this.tweens != null)
        {
            foreach (UITweener tween in this.tweens)
            {
                if (tween != null && tween.tweenGroup == this.bringInTweenGroup 
                    || tween.tweenGroup == this.goodDismissTweenGroup 
                    || tween.tweenGroup == this.badDismissTweenGroup )
                {
                    // Disabled here so nothing plays until a group is started.
                    tween.enabled = false;

                    // Collect data for BringIn method to update correctly and then from buffer.
                    if(tween.tweenGroup == this.bringInTweenGroup)
                    {
                        // Saved in the same order that BringIn walks this.tweens, so bufIndex
                        // lines each value up with its tween.
                        listDuration[bufIndex] = tween.duration;
                        listDelay[bufIndex] = tween.delay;
                        ++bufIndex;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Animate indicator for bad pitch.
    /// </summary>
    public void BadDismiss()
    {
        // Halts every tween outside the bad-dismiss group, including a running bring-in, before
        // replaying this group.
        this.StopTweenGroup(this.badDismissTweenGroup);
        this.StartTweenGroup(this.badDismissTweenGroup);
    }

    /// <summary>
    /// Sets tween animation duration and then animates the pitch controller.
    /// </summary>
    public void BringIn()
    {
        // Update tween duration according to pitch type.
        
        float factor = AppManager.instance.StorageManager.PitchTypeDataList.GetTimePct(MonoInstance<FieldingManager>.instance.Pitcher.iPitch);
        // factor scales the original values saved in Awake, not the current ones, so repeated
        // pitches do not compound. Example: a saved 0.8 s duration with factor 1.5 becomes 1.2 s.
        int bufIndex = 0;
        
        // Reset tween duration and delay values.
        foreach (UITweener tween in this.tweens)
        {
            if (tween != null && tween.tweenGroup == this.bringInTweenGroup)
            {
                tween.duration = (this.listDuration[bufIndex])*factor;
                tween.delay = (this.listDelay[bufIndex])*factor;
                ++bufIndex;
            }
        }

        // Begin animation.
        this.StartTweenGroup(this.bringInTweenGroup);
    }

    /// <summary>
    /// Animate indicator for good pitch.
    /// </summary>
    public void GoodDismiss()
    {
        this.StopTweenGroup(this.goodDismissTweenGroup);
        this.StartTweenGroup(this.goodDismissTweenGroup);
    }
    
    /// <summary>
    /// Starts the tween animations for the given group.
    /// </summary>
    /// <param name="group">
    /// A <see cref="System.Int32"/>
    /// </param>
    private void StartTweenGroup(int group)
    {
        foreach (UITweener tween in this.tweens)
        {
            if (tween != null && tween.tweenGroup == group)
            {
                // Reset first so each replay starts from the tween's start value instead of where
                // it last stopped.
                tween.ResetToBeginning();
                tween.Play(true);
            }
        }
    }

    /// <summary>
    /// Stops the tween animations for a different tween group.
    /// </summary>
    /// <param name="group">
    /// A <see cref="System.Int32"/> The group selected not to stop.
    /// </param>
    private void StopTweenGroup(int group)
    {
        // Only disables; tweens in the named group are left as they are.
        foreach (UITweener tween in this.tweens)
        {
            if (tween != null && tween.tweenGroup != group)
            {
                tween.enabled = false;
            }
        }
    }
}
