/*
 * Acts as the button that lowers music volume. It is shown only while the settings panel is on and
 * draws per-skin idle and pressed frames from the shared "music_button" sheet. Release asks the
 * "spr_MusicPlay" object to drop its source volume by one step and restores the idle frame.
 */
using UnityEngine;

public class MusicVolumeDownScript : MonoBehaviour {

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
	/// Idle frames are 7, 15, 23, 31 and 39, eight apart per skin.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[7] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[15] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[23] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[31] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[39] as Sprite;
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
			sp.sprite = newSprites[8] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[16] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[24] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[32] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[40] as Sprite;
			break;
		}
	}
	
	void OnMouseUp() {
		// The 0.05 step and its lower check live in MusicPlayScript.
		GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().MusicVolumeDown();
		SpriteUpdate();
	}
}
