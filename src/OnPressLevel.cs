/*
 * Pressing calls the level-up dialog's Set; releasing hides the level object and its children.
 */
using UnityEngine;

public class OnPressLevel : MonoBehaviour
{
    public GameObject level;
    public DialogLevelUp script;

    private void OnPress(bool isPress)
    {
        if (!isPress)
        {
            level.SetActiveRecursively(false);
        }
        else
        {
            script.Set();            
        }
    }
}
