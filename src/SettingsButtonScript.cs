/*
 * Drives the settings button: it draws its label, swaps between normal, hover and pressed sprites
 * for the current skin, and on release toggles the settings panel. OverMind.ButtonSprites holds
 * three sprites per skin in consecutive slots, normal then hover then pressed: "tb" uses 1 to 3,
 * "am" 4 to 6, "ru" 7 to 9, "ow" 10 to 12 and "ar" 13 to 15. Releasing the button flips
 * RightBarScript.SettingsOn and then refreshes each element whose visibility or sprite depends on
 * it.
 */
using UnityEngine;

public class SettingsButtonScript: MonoBehaviour
{
    private OverMind overMindScript;

    /// <summary>
    /// OverMind is cached once here; its sprite array is read only later, in the mouse handlers and
    /// SpriteUpdate.
    /// </summary>
    private void Awake()
    {
        GameObject OM = GameObject.Find("OverMind");
        overMindScript = OM.GetComponent<OverMind>();
    }

    private void OnGUI()
    {
        // The label text comes from MainTextString[1], which LanguageUpdate in OverMind replaces
        // for each language.
        GUI.Label(new Rect(186, 53, 175, 24), overMindScript.MainTextString[1], overMindScript.MainTextStyle);
    }

    public void SpriteUpdate()
    {
        SpriteRenderer buttonTexture = GetComponent<SpriteRenderer>();
        // A skin code outside the five cases matches nothing and leaves the current sprite in
        // place.
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[1];
                break;
            case "am":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[4];
                break;
            case "ru":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[7];
                break;
            case "ow":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[10];
                break;
            case "ar":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[13];
                break;
        }
    }

    private void OnMouseEnter()
    {
        SpriteRenderer buttonTexture = GetComponent<SpriteRenderer>();
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[2];
                break;
            case "am":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[5];
                break;
            case "ru":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[8];
                break;
            case "ow":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[11];
                break;
            case "ar":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[14];
                break;
        }
    }

    private void OnMouseExit()
    {
        // Leaving the button restores the normal sprite for the current skin.
        SpriteUpdate();
    }

    private void OnMouseDown()
    {
        SpriteRenderer buttonTexture = GetComponent<SpriteRenderer>();
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[3];
                break;
            case "am":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[6];
                break;
            case "ru":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[9];
                break;
            case "ow":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[12];
                break;
            case "ar":
                buttonTexture.sprite = (Sprite)overMindScript.ButtonSprites[15];
                break;
        }
    }

    private void OnMouseUp()
    {
        // The three lookups amount to a single toggle: true becomes false and false becomes true.
        if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn == true)
            GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn = false;
        else
            GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn = true;

        // The flag is flipped first so that the bar and both resolution fields read the new value
        // when they choose their sprites and visibility.
        GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField1").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField2").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        // Each check box and music control is then told, through ButtonEnable, to react to the new
        // panel state.
        GameObject.Find("spr_ExitAfterStartCheck").GetComponent<ExitAfterStartScript>().ButtonEnable();
        GameObject.Find("spr_SkipIntroCheck").GetComponent<SkipIntroScript>().ButtonEnable();
        GameObject.Find("spr_LaunchInWindowCheck").GetComponent<LaunchInWindowScript>().ButtonEnable();
        GameObject.Find("spr_CustomResolutionCheck").GetComponent<CustomResolutionScript>().ButtonEnable();
        GameObject.Find("spr_ShowBordersCheck").GetComponent<ShowBordersScript>().ButtonEnable();
        GameObject.Find("spr_RandomMusicCheck").GetComponent<RandomMusicScript>().ButtonEnable();
        GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().ButtonEnable();
        GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().ButtonEnable();
        GameObject.Find("spr_MusicStop").GetComponent<MusicStopScript>().ButtonEnable();
        GameObject.Find("spr_MusicVolumeUp").GetComponent<MusicVolumeUpScript>().ButtonEnable();
        GameObject.Find("spr_MusicVolumeDown").GetComponent<MusicVolumeDownScript>().ButtonEnable();
        GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().ButtonEnable();
        GameObject.Find("spr_MusicLine").GetComponent<MusicLineScript>().ButtonEnable();
        // Finally returns this button to its normal sprite, replacing the pressed sprite set in
        // OnMouseDown.
        SpriteUpdate();
    }
}
