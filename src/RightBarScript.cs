/*
 * Controls the right-hand bar. It holds the shared SettingsOn flag that other scripts toggle and
 * read, draws two settings labels while the flag is set, and picks a bar sprite from the MainBar
 * sheet by skin and flag.
 */
using UnityEngine;

public class RightBarScript: MonoBehaviour
{
    public bool SettingsOn { get; set; }

    /// <summary>
    /// Sprites from the MainBar resource, indexed by the switch in SpriteUpdate; index 0 is not
    /// used here.
    /// </summary>
    private UnityEngine.Object[] newSprites;
    private OverMind overMindScript;

    private void Awake()
    {
        SettingsOn = false;
        newSprites = Resources.LoadAll("MainBar");
        GameObject OM = GameObject.Find("OverMind");
        overMindScript = OM.GetComponent<OverMind>();
    }

    private void OnGUI()
    {
        if (SettingsOn == true)
        {
            GUI.Label(new Rect(194, 304, 140, 15), overMindScript.SettingsTextString[7], overMindScript.SettingsTextStyle);
            // The title-music label is hidden while the music menu is open, whereas the
            // play-selected label always shows while settings are on.
            if (!GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened)
                GUI.Label(new Rect(212, 225, 140, 15), overMindScript.SettingsTextString[5], overMindScript.SettingsTextStyle);
        }
    }

    public void SpriteUpdate()
    {
        SpriteRenderer rightBar = GetComponent<SpriteRenderer>();
        // Under "tb" the renderer is hidden and the sprite left unchanged; other skins show it.
        // For "ow", open settings choose index 2 and closed settings choose 1; an unknown skin
        // keeps the current sprite.
        if (overMindScript.SkinSetting == "tb")
            rightBar.enabled = false;
        else
            rightBar.enabled = true;

        switch (overMindScript.SkinSetting)
        {
            case "tb":
                break;
            case "ru":
                if (SettingsOn == true)
                    rightBar.sprite = (Sprite)newSprites[6];
                else
                    rightBar.sprite = (Sprite)newSprites[5];
                break;
            case "am":
                if (SettingsOn == true)
                    rightBar.sprite = (Sprite)newSprites[4];
                else
                    rightBar.sprite = (Sprite)newSprites[3];
                break;
            case "ow":
                if (SettingsOn == true)
                    rightBar.sprite = (Sprite)newSprites[2];
                else
                    rightBar.sprite = (Sprite)newSprites[1];
                break;
            case "ar":
                if (SettingsOn == true)
                    rightBar.sprite = (Sprite)newSprites[8];
                else
                    rightBar.sprite = (Sprite)newSprites[7];
                break;
        }
    }
}
