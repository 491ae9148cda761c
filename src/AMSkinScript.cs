/*
 * Clicking this object switches the launcher to the "am" skin. It writes the skin code and the
 * text colours into the shared OverMind component, then tells each skinned element to reload its
 * sprite. The sprite scripts shown here read OverMind.SkinSetting inside SpriteUpdate, so
 * SkinSetting must be set before any refresh call. Fixed elements are found by name; popup items
 * and arrows are found by tag, so all of them are refreshed however many exist.
 */
using UnityEngine;

public class AMSkinScript : MonoBehaviour {

	/// <summary>
	/// Unity calls this on a click over the object's collider. If a named object is missing, Find
	/// returns null, the chained GetComponent call throws, and every refresh after it is skipped.
	/// </summary>
	void OnMouseDown () {

		OverMind overMindScript = GameObject.Find("OverMind").GetComponent<OverMind>();
		overMindScript.SkinSetting = "am";
		// Main and settings styles get the same RGBA colour. The check scripts draw their OnGUI
		// labels with SettingsTextStyle, so they show the new colour on their next GUI pass.
		overMindScript.MainTextStyle.normal.textColor = new Color(0.32f, 0.68f, 0.52f, 1f);
		overMindScript.SettingsTextStyle.normal.textColor = new Color(0.32f, 0.68f, 0.52f, 1f);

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

		// FindGameObjectsWithTag returns an empty array when no object has the tag, so each loop
		// below does nothing in that case.
		GameObject[] langMenu = GameObject.FindGameObjectsWithTag("LangMenu");
		foreach (GameObject langMItem in langMenu)
		{
			langMItem.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();
		}

		GameObject[] langArrow = GameObject.FindGameObjectsWithTag("LangArrow");
		foreach (GameObject langArrowItem in langArrow)
		{
			langArrowItem.GetComponent<LanguageArrowScript>().SpriteUpdate();
		}

		GameObject[] musMenu = GameObject.FindGameObjectsWithTag("MusMenu");
		foreach (GameObject musMItem in musMenu)
		{
			musMItem.GetComponent<MusicPopupMenuScript>().SpriteUpdate();
		}

		GameObject[] musArrow = GameObject.FindGameObjectsWithTag("MusArrow");
		foreach (GameObject musArrowItem in musArrow)
		{
			musArrowItem.GetComponent<MusicArrowScript>().SpriteUpdate();
		}

	}
}
