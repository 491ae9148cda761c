/*
 * Drives one row of the five-row music list. It follows the same pattern as the language rows: the
 * slot comes from height, visibility from MusicMenuScript's open flag, and scroll from the shared
 * MusicArrowScript.musicIndex. Its label is the entry of OverMind.listOfMusicFiles at its
 * positionNumber. A click selects that track, closes the list, undoes the scroll for all "MusMenu"
 * rows, resets the index and refreshes the menu button and the checkboxes.
 */
using UnityEngine;

public class MusicPopupMenuScript : MonoBehaviour {
	
	private Object[] newSprites;
	public int positionNumber{ get; set;}
	private OverMind overMindScript;
	
	// 0 (top) - 1 - 2 - 3 - 4 (bottom)
	
	void Awake() {
		// Truncated y picks the slot. A row at an unlisted height keeps slot 0 and has no sprite
		// sheet.
		switch ((int)transform.position.y) {
		case 52:
			positionNumber = 0;
			newSprites = Resources.LoadAll("music_menu_top");
			break;
		case 33:
			positionNumber = 1;
			newSprites = Resources.LoadAll("music_menu_middle");
			break;
		case 17:
			positionNumber = 2;
			newSprites = Resources.LoadAll("music_menu_middle");
			break;
		case 1:
			positionNumber = 3;
			newSprites = Resources.LoadAll("music_menu_middle");
			break;
		case -15:
			positionNumber = 4;
			newSprites = Resources.LoadAll("music_menu_bottom");
			break;
		}
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
	}
	
	/// <summary>
	/// The idle frame is at 1 to 5 per skin. Closing hides the row and turns off its collider.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		if (GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened) {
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
	/// Hover frames are the idle ones plus five.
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
		SpriteUpdate();
	}
	
	void OnGUI () {
		// Rows whose number is past the end of the file list draw nothing, so a list with fewer
		// than five files leaves blank rows. The y step is 16: row 3 at index 4 gives 153 + 48 =
		// 201.
		if (GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened && positionNumber < overMindScript.listOfMusicFiles.Length) {
			GUI.Label(
				new Rect(213, 153 + (positionNumber - MusicArrowScript.musicIndex + 4) * 16, 120, 16), 
				overMindScript.listOfMusicFiles[positionNumber], 
				overMindScript.SettingsTextStyle
				);
		}
	}

	void OnMouseUp() {
		
		// Clicking a blank row closes the list without changing the selection.
		if (positionNumber < overMindScript.listOfMusicFiles.Length) {
			overMindScript.MusicLastSelected = overMindScript.listOfMusicFiles[positionNumber];
		}
		GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened = false;
		
		GameObject[] musicMenuRows = GameObject.FindGameObjectsWithTag("MusMenu");
		foreach (GameObject musicMenuRow in musicMenuRows) {
			// Undoes the scroll: at index 7 each row drops by 3. This must run before musicIndex
			// is reset.
			musicMenuRow.GetComponent<MusicPopupMenuScript>().positionNumber -= MusicArrowScript.musicIndex - 4;
			musicMenuRow.GetComponent<MusicPopupMenuScript>().SpriteUpdate();
		}
		
		MusicArrowScript.musicIndex = 4;
		// The button and checkboxes refresh after the open flag is cleared.
		GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().SpriteUpdate();
		GameObject.Find("spr_CustomResolutionCheck").GetComponent<CustomResolutionScript>().ButtonEnable();
		GameObject.Find("spr_ShowBordersCheck").GetComponent<ShowBordersScript>().ButtonEnable();
	}
}
