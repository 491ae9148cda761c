/*
 * Drives one row of a five-row language drop-down. At wake the row takes its slot number and
 * sprite sheet from its height. While "spr_LanguageMenu" reports the menu open, the row shows
 * itself and draws the language name of the section that GetSectionName returns for its
 * positionNumber. Rows scroll through the shared LanguageArrowScript.languageIndex. A click stores
 * the row's section as OverMind's language, closes the menu and re-enables the download button. It
 * then shifts every "LangMenu"-tagged row back by the scroll offset and resets the index to 4
 * before it redraws the menu button.
 */
using UnityEngine;

public class LanguagePopupMenuScript : MonoBehaviour {
	
	private Object[] newSprites;
	/// <summary>
	/// Slot in the list, 0 at the top to 4 at the bottom when unscrolled. It is used both as a
	/// section lookup and to place the label.
	/// </summary>
	public int positionNumber{ get; set;}
	private OverMind overMindScript;
	private Startup startupScript;
	
	
	
	// 0 (top) - 1 - 2 - 3 - 4 (bottom)
	
	void Awake() {
		// The y is truncated to int, so only rows at these exact heights get a sheet. A row at any
		// other height keeps positionNumber 0 and a null newSprites.
		switch ((int)transform.position.y) {
		case -82:
			positionNumber = 0;
			newSprites = Resources.LoadAll("lang_menu_top");
			break;
		case -105:
			positionNumber = 1;
			newSprites = Resources.LoadAll("lang_menu_middle");
			break;
		case -120:
			positionNumber = 2;
			newSprites = Resources.LoadAll("lang_menu_middle");
			break;
		case -135:
			positionNumber = 3;
			newSprites = Resources.LoadAll("lang_menu_middle");
			break;
		case -150:
			positionNumber = 4;
			newSprites = Resources.LoadAll("lang_menu_bottom");
			break;
		}
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
		startupScript = overMindInstance.GetComponent<Startup>();
	}
	
	/// <summary>
	/// Open menu: shows the row, enables its collider and sets the skin's idle frame from indices 1
	/// to 5. Closed menu: hides the row and disables its collider so it takes no clicks. An unknown
	/// skin keeps the current sprite.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		if (GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened) {
			sp.enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			
			switch (overMindScript.SkinSetting) {
			case "tb":
				sp.sprite = newSprites[1] as Sprite;
				break;
			case "am":
				sp.sprite = newSprites[2] as Sprite;
				break;
			case "ru":
				sp.sprite = newSprites[3] as Sprite;
				break;
			case "ow":
				sp.sprite = newSprites[4] as Sprite;
				break;
			case "ar":
				sp.sprite = newSprites[5] as Sprite;
				break;
			}
		}
		else {
			sp.enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	
	/// <summary>
	/// Hover frames sit five past the idle ones (6 to 10), in the same skin order.
	/// </summary>
	void OnMouseEnter() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		switch (overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[6] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[7] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[8] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[9] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[10] as Sprite;
			break;
		}
	}
	
	void OnMouseExit() {
		// Falls back to the idle frame, or hides the row if the menu has closed meanwhile.
		SpriteUpdate();
	}
	
	void OnGUI () {
		if (GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened && 
		    startupScript.languageProcessingUnit.GetSectionName(positionNumber) != null) {
			// Rows are 15 pixels apart. The y offset depends on positionNumber minus
			// languageIndex, so if both grow by the same amount the label stays in place. With the
			// index at 4, row 2 sits at 295 + 2 * 15 = 325.
			GUI.Label(
				new Rect(38, 295 + (positionNumber - LanguageArrowScript.languageIndex + 4) * 15, 62, 15), 
				startupScript.languageProcessingUnit.GetKeyValue(startupScript.languageProcessingUnit.GetSectionName(positionNumber), "str_Language"), 
				overMindScript.SettingsTextStyle
				);
		}
	}
	
	void OnMouseUp() {
		
		// A null section means this slot has no language. The setting is then left alone, but the
		// menu still closes.
		if (startupScript.languageProcessingUnit.GetSectionName(positionNumber) != null) {
			overMindScript.LanguageSetting = startupScript.languageProcessingUnit.GetSectionName(positionNumber); // Language setting
			overMindScript.LanguageUpdate();
		}
		GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened = false;
		GameObject.Find("spr_Download").GetComponent<DownloadScript>().ButtonEnable();
		
		GameObject[] langMenuRows = GameObject.FindGameObjectsWithTag("LangMenu");
		foreach (GameObject langMenuRow in langMenuRows) {
			// Subtracting languageIndex - 4 undoes any scroll: at index 6 each row drops by 2,
			// back into 0 to 4. This must run before the index is reset below.
			langMenuRow.GetComponent<LanguagePopupMenuScript>().positionNumber -= LanguageArrowScript.languageIndex - 4;
			langMenuRow.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();
		}
		
		LanguageArrowScript.languageIndex = 4;
		// Runs last, so the button draws its closed-state frame.
		GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().SpriteUpdate();
	}
}
