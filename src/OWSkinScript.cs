/*
 * Switches the launcher to the "ow" skin when this object is clicked. It writes the skin code and
 * black text colour into the shared OverMind component. It then asks every skinned interface
 * element to redraw through its SpriteUpdate method: first the singly named scene objects, then
 * every object under four tags. The skin must be stored before those calls, because the
 * SpriteUpdate methods read OverMind.SkinSetting to pick their sprites.
 */
using UnityEngine;

public class OWSkinScript : MonoBehaviour
{
    
    private void OnMouseDown()
    {
        OverMind overMindScript = GameObject.Find("OverMind").GetComponent<OverMind>();
        // Every SpriteUpdate switches on this short code; "ow" selects, for example, ButtonSprites
        // 10 to 12 in SettingsButtonScript.
        overMindScript.SkinSetting = "ow";
        // Both styles need setting because SettingsTextStyle starts as a copy of MainTextStyle, so
        // changing one colour does not carry over to the other.
        overMindScript.MainTextStyle.normal.textColor = Color.black;
        overMindScript.SettingsTextStyle.normal.textColor = Color.black;
        // Each Find here looks up a scene object by exact name and expects the listed component on
        // it; the two resolution fields share one script type.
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

        // Popup entries and arrows can exist in any number, so they are found by tag and each
        // instance is refreshed; an empty result simply skips the loop.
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
