/*
 * Switches the launcher to the "tb" skin when this object's collider is clicked. It writes the
 * skin name and white text colours into the shared OverMind component, then asks each named
 * interface sprite, and every object carrying one of four tags, to refresh through SpriteUpdate.
 */
using UnityEngine;

public class TBSkinScript : MonoBehaviour
{
	void OnMouseDown()
	{
		OverMind overMindScript = GameObject.Find("OverMind").GetComponent<OverMind>();
		// The skin is stored before any refresh, so a SpriteUpdate that reads SkinSetting sees
		// "tb" rather than the previous skin.
		overMindScript.SkinSetting = "tb";
		overMindScript.MainTextStyle.normal.textColor = Color.white;
		overMindScript.SettingsTextStyle.normal.textColor = Color.white;
		// GameObject.Find returns only active objects and gives null otherwise. Calling
		// GetComponent on that null throws, which stops the method and leaves every later element
		// unrefreshed, so each named object must exist and be active at click time.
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
		// Popup entries and arrows are gathered by tag, since there can be any number of them. If
		// no active object has the tag, the loop does nothing, but a tag missing from the
		// project's tag list makes FindGameObjectsWithTag throw.
		GameObject[] langPopMenuObjects = GameObject.FindGameObjectsWithTag("LangMenu");
		foreach (GameObject langPopMenuObject in langPopMenuObjects)
		{
			langPopMenuObject.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();
		}
		GameObject[] langArrowObjects = GameObject.FindGameObjectsWithTag("LangArrow");
		foreach (GameObject langArrowObject in langArrowObjects)
		{
			langArrowObject.GetComponent<LanguageArrowScript>().SpriteUpdate();
		}
		GameObject[] musPopMenuObjects = GameObject.FindGameObjectsWithTag("MusMenu");
		foreach (GameObject musPopMenuObject in musPopMenuObjects)
		{
			musPopMenuObject.GetComponent<MusicPopupMenuScript>().SpriteUpdate();
		}
		GameObject[] musArrowObjects = GameObject.FindGameObjectsWithTag("MusArrow");
		foreach (GameObject musArrowObject in musArrowObjects)
		{
			musArrowObject.GetComponent<MusicArrowScript>().SpriteUpdate();
		}
     }
}
