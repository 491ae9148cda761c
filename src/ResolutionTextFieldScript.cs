/*
 * Shows this resolution field's sprite only while the settings panel is open and the skin is "tb";
 * otherwise it is hidden.
 */
using UnityEngine;

public class ResolutionTextFieldScript : MonoBehaviour
{
    public void SpriteUpdate()
    {
        if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn
            && GameObject.Find("OverMind").GetComponent<OverMind>().SkinSetting == "tb")
            GetComponent<SpriteRenderer>().enabled = true;
        else
            GetComponent<SpriteRenderer>().enabled = false;
    }
}
