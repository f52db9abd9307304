/*
 * Both handlers reset the menu button to its normal sprite and mark the panel dirty so it redraws.
 */
using UnityEngine;

public class OnFinishMenu : MonoBehaviour
{
    public UIButton spriteMenu;
    public UIPanel uiPanel;

    public void OnBringIn()
    {
        spriteMenu.normalSprite = "1_menu";
        uiPanel.SetDirty();
    }

    public void OnFinish()
    {
        spriteMenu.normalSprite = "1_menu";
        uiPanel.SetDirty();
    }
}
