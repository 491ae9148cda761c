/*
 * Opens and closes the language menu. A click flips langMenuOpened, updates the download button
 * and the arrows, resets the rows' scroll offset, and redraws this button in the current skin. The
 * label is read from Startup.languageProcessingUnit under the current LanguageSetting and the key
 * "str_Language".
 */
using UnityEngine;

public class LanguageMenuScript : MonoBehaviour {
	public bool langMenuOpened {
		get;
		set;
	}

	private UnityEngine.Object[] newSprites;

	private OverMind overMindScript;

	void Awake () {
		newSprites = Resources.LoadAll("lng_arrow");

		GameObject overMindInstance = GameObject.Find("OverMind");

		overMindScript = overMindInstance.GetComponent<OverMind>();
	}

	void OnGUI() {
		GUI.Label(new Rect(38, 380, 63, 22), GameObject.Find("OverMind").GetComponent<Startup>().languageProcessingUnit.GetKeyValue(overMindScript.LanguageSetting, "str_Language"), overMindScript.SettingsTextStyle);
	}

	public void SpriteUpdate() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// Each skin has a pair of sprites: the odd index when the menu is closed, the even one
		// after it when it is open.
		switch (overMindScript.SkinSetting) {
			case "tb":
				if(langMenuOpened) spriteRenderer.sprite = (Sprite)newSprites[2];
				else spriteRenderer.sprite = (Sprite)newSprites[1];
				break;
			case "am":
				if(langMenuOpened) spriteRenderer.sprite = (Sprite)newSprites[4];
				else spriteRenderer.sprite = (Sprite)newSprites[3];
				break;
			case "ru":
				if(langMenuOpened) spriteRenderer.sprite = (Sprite)newSprites[6];
				else spriteRenderer.sprite = (Sprite)newSprites[5];
				break;
			case "ow":
				if(langMenuOpened) spriteRenderer.sprite = (Sprite)newSprites[8];
				else spriteRenderer.sprite = (Sprite)newSprites[7];
				break;
			case "ar":
				if(langMenuOpened) spriteRenderer.sprite = (Sprite)newSprites[10];
				else spriteRenderer.sprite = (Sprite)newSprites[9];
				break;
		}
	}

	void OnMouseUp() {
		langMenuOpened = !langMenuOpened;

		// The download button hides while the menu is open, since both use the same screen area.
		GameObject.Find("spr_Download").GetComponent<DownloadScript>().ButtonEnable();

		GameObject[] langMenuRows = GameObject.FindGameObjectsWithTag("LangMenu");

		foreach(GameObject langMenuRow in langMenuRows) {
			// Undoes the arrow scrolling before languageIndex is reset below: with index 6, each
			// row's positionNumber drops by 2.
			langMenuRow.GetComponent<LanguagePopupMenuScript>().positionNumber -= (LanguageArrowScript.languageIndex - 4);
			langMenuRow.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();
		}

		GameObject[] langArrows = GameObject.FindGameObjectsWithTag("LangArrow");

		foreach(GameObject langArrow in langArrows) {
			langArrow.GetComponent<LanguageArrowScript>().SpriteUpdate();
		}

		// Reset only after the rows above have used the old value.
		LanguageArrowScript.languageIndex = 4;

		SpriteUpdate();
	}
}
