/*
 * Switches the launcher to the "ru" skin on a click, following the same steps as the other skin
 * scripts with a different code and text colour. It stores the skin in OverMind and recolours both
 * text styles. It then calls SpriteUpdate on each named interface object and on every object
 * tagged for the language and music popups and arrows, so each element re-reads the new skin and
 * swaps its sprite.
 */
using UnityEngine;

public class RUSkinScript : MonoBehaviour
{
    private void OnMouseDown()
    {
        OverMind overMindScript = GameObject.Find("OverMind").GetComponent<OverMind>();
        // This must be set before the SpriteUpdate calls below; RightBarScript, for instance, maps
        // "ru" to MainBar sprites 5 and 6, depending on whether settings are open.
        overMindScript.SkinSetting = "ru";
        // An opaque green (red 0.22, green 0.66, blue 0.35, alpha 1) goes on both styles, since
        // SettingsTextStyle is a separate copy and does not follow MainTextStyle.
        overMindScript.MainTextStyle.normal.textColor = new Color(0.22f, 0.66f, 0.35f, 1f);
        overMindScript.SettingsTextStyle.normal.textColor = new Color(0.22f, 0.66f, 0.35f, 1f);
        // The shown SpriteUpdate methods read only OverMind and RightBarScript.SettingsOn, so
        // their order in this list does not matter to them; each named object must exist in the
        // scene.
        GameObject.Find("spr_BottomBar").GetComponent<BottomBarScript>().SpriteUpdate();
        GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SpriteUpdate();
        GameObject.Find("spr_ExitButton").GetComponent<ExitButton>().SpriteUpdate();
        GameObject.Find("spr_SettingsButton").GetComponent<SettingsButtonScript>().SpriteUpdate();
        GameObject.Find("spr_StartButton").GetComponent<StartButtonScript>().SpriteUpdate();
        GameObject.Find("spr_ExitAfterStartCheck").GetComponent<ExitAfterStartScript>().SpriteUpdate();
        GameObject.Find("spr_SkipIntroCheck").GetComponent<SkipIntroScript>().SpriteUpdate();
        GameObject.Find("spr_LaunchInWindowCheck").GetComponent<LaunchInWindowScript>().SpriteUpdate();
        GameObject.Find("spr_CustomResolutionCheck").GetComponent<CustomResolutionScript>().SpriteUpdate();
        GameObject.Find("spr_ShowBordersCheck").GetComponent<ShowBordersScript>().SpriteUpdate();
        GameObject.Find("spr_RandomMusicCheck").GetComponent<RandomMusicScript>().SpriteUpdate();
        GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField1").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField2").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        GameObject.Find("spr_Help").GetComponent<HelpScript>().SpriteUpdate();
        GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().SpriteUpdate();
        GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().SpriteUpdate();
        GameObject.Find("spr_MusicStop").GetComponent<MusicStopScript>().SpriteUpdate();
        GameObject.Find("spr_MusicVolumeUp").GetComponent<MusicVolumeUpScript>().SpriteUpdate();
        GameObject.Find("spr_MusicVolumeDown").GetComponent<MusicVolumeDownScript>().SpriteUpdate();
        GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().SpriteUpdate();
        GameObject.Find("spr_MusicLine").GetComponent<MusicLineScript>().SpriteUpdate();

        // Tagged groups are refreshed per instance, so any number of popup rows or arrows,
        // including none, is handled.
        GameObject[] langPopMenuObjects = GameObject.FindGameObjectsWithTag("LangMenu");
        foreach (GameObject langPopMenuObject in langPopMenuObjects)
            langPopMenuObject.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();

        GameObject[] langArrowObjects = GameObject.FindGameObjectsWithTag("LangArrow");
        foreach (GameObject langArrowObject in langArrowObjects)
            langArrowObject.GetComponent<LanguageArrowScript>().SpriteUpdate();

        GameObject[] musPopMenuObjects = GameObject.FindGameObjectsWithTag("MusMenu");
        foreach (GameObject musPopMenuObject in musPopMenuObjects)
            musPopMenuObject.GetComponent<MusicPopupMenuScript>().SpriteUpdate();

        GameObject[] musArrowObjects = GameObject.FindGameObjectsWithTag("MusArrow");
        foreach (GameObject musArrowObject in musArrowObjects)
            musArrowObject.GetComponent<MusicArrowScript>().SpriteUpdate();
    }
}
