/*
 * Shows or hides this object's music line sprite by the right bar's SettingsOn flag and, when
 * shown, picks a music_line resource by the OverMind skin setting.
 */
using UnityEngine;

public class MusicLineScript : MonoBehaviour
{

    Object[] newSprites;

    OverMind overMindScript;

    /// <summary>
    /// Awake sets newSprites and overMindScript before SpriteUpdate reads them.
    /// </summary>
    void Awake()
    {
        newSprites = Resources.LoadAll("music_line");

        GameObject _overMind = GameObject.Find("OverMind");
        overMindScript = _overMind.GetComponent<OverMind>();
    }

    public void ButtonEnable()
    {
        // The flag is read only at call time.
        if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn)
        {
            GetComponent<SpriteRenderer>().enabled = true;
            SpriteUpdate();
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    public void SpriteUpdate()
    {
        SpriteRenderer _thisSprite = GetComponent<SpriteRenderer>();

        // Each listed skin maps to a fixed index, 1 to 5, and any other value keeps the current
        // sprite.
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                _thisSprite.sprite = (Sprite)newSprites[1];
                break;
            case "am":
                _thisSprite.sprite = (Sprite)newSprites[2];
                break;
            case "ru":
                _thisSprite.sprite = (Sprite)newSprites[3];
                break;
            case "ow":
                _thisSprite.sprite = (Sprite)newSprites[4];
                break;
            case "ar":
                _thisSprite.sprite = (Sprite)newSprites[5];
                break;
        }
    }

}
