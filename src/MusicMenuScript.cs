/*
 * Serves as the button that opens and closes the music drop-down and shows the last selected
 * track. ButtonEnable ties its visibility to RightBarScript.SettingsOn. SpriteUpdate picks an open
 * or closed frame per skin. Each click flips the open flag, undoes the rows' scroll offset,
 * refreshes every row and arrow, and resets musicIndex to 4. It then refreshes the two checkbox
 * buttons.
 */
using UnityEngine;

public class MusicMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Read by the music rows and arrows to decide whether they are shown and clickable.
	/// </summary>
	public bool musicMenuOpened{ get; set;}
	
	private Object[] newSprites;
	private OverMind overMindScript;
	
	
	void Awake() {
		newSprites = Resources.LoadAll("lng_arrow");
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
	}
	
	void OnGUI () {
		// The track name is drawn whenever the settings panel is on, whether or not the list is
		// open.
		if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn) {
			GUI.Label(
				new Rect(215, 242, 120, 22), 
				overMindScript.MusicLastSelected, 
				overMindScript.SettingsTextStyle
				);
		}
	}
	
	public void ButtonEnable() {
		if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn) {
			renderer.enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			SpriteUpdate();
		}
		else {
			renderer.enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
	
	/// <summary>
	/// Frames come in pairs per skin, closed first: "am" uses 3 closed and 4 open, "ar" uses 9 and
	/// 10.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			if (musicMenuOpened) {
				sp.sprite = newSprites[2] as Sprite;
			} else {
				sp.sprite = newSprites[1] as Sprite;
			}
			break;
		case "am":
			if (musicMenuOpened) {
				sp.sprite = newSprites[4] as Sprite;
			} else {
				sp.sprite = newSprites[3] as Sprite;
			}
			break;
		case "ru":
			if (musicMenuOpened) {
				sp.sprite = newSprites[6] as Sprite;
			} else {
				sp.sprite = newSprites[5] as Sprite;
			}
			break;
		case "ow":
			if (musicMenuOpened) {
				sp.sprite = newSprites[8] as Sprite;
			} else {
				sp.sprite = newSprites[7] as Sprite;
			}
			break;
		case "ar":
			if (musicMenuOpened) {
				sp.sprite = newSprites[10] as Sprite;
			} else {
				sp.sprite = newSprites[9] as Sprite;
			}
			break;
		}
	}

	void OnMouseUp() {
		// Flipped before the rows refresh, because their SpriteUpdate reads this flag.
		musicMenuOpened = !musicMenuOpened;
		
		GameObject[] musicMenuRows = GameObject.FindGameObjectsWithTag("MusMenu");
		foreach (GameObject musicMenuRow in musicMenuRows) {
			// Moves each row back by musicIndex - 4: at index 5 every row drops by one. This must
			// happen before the reset below.
			musicMenuRow.GetComponent<MusicPopupMenuScript>().positionNumber -= MusicArrowScript.musicIndex - 4;
			musicMenuRow.GetComponent<MusicPopupMenuScript>().SpriteUpdate();
		}
		
		GameObject[] musicArrows = GameObject.FindGameObjectsWithTag("MusArrow");
		foreach (GameObject musicArrow in musicArrows) {
			musicArrow.GetComponent<MusicArrowScript>().SpriteUpdate();
		}
		
		MusicArrowScript.musicIndex = 4;
		// The checkboxes refresh only after the open flag has changed.
		GameObject.Find("spr_CustomResolutionCheck").GetComponent<CustomResolutionScript>().ButtonEnable();
		GameObject.Find("spr_ShowBordersCheck").GetComponent<ShowBordersScript>().ButtonEnable();
		SpriteUpdate();
	}
}
