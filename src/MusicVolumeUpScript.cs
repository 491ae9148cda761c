/*
 * Acts as the button that raises music volume. It is shown only while the settings panel is on and
 * draws per-skin idle and pressed frames from the shared "music_button" sheet. Release asks the
 * "spr_MusicPlay" object to raise its source volume by one step and restores the idle frame.
 */
using UnityEngine;

public class MusicVolumeUpScript : MonoBehaviour {

	private Object[] newSprites;
	private OverMind overMindScript;
	
	void Awake() {
		newSprites = Resources.LoadAll("music_button");
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
	}
	
	/// <summary>
	/// Turning the settings off hides the renderer and collider together, so the button cannot be
	/// clicked while invisible.
	/// </summary>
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
	/// Idle frames are 5, 13, 21, 29 and 37, eight apart per skin.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[5] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[13] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[21] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[29] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[37] as Sprite;
			break;
		}
	}
	
	/// <summary>
	/// Pressed frames are one past the idle ones.
	/// </summary>
	void OnMouseDown() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[6] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[14] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[22] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[30] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[38] as Sprite;
			break;
		}
	}
	
	void OnMouseUp() {
		// The 0.05 step and its upper check live in MusicPlayScript.
		GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().MusicVolumeUp();
		SpriteUpdate();
	}
}
