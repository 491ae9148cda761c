/*
 * Acts as the music Stop button. It is shown and clickable only while the settings panel is on,
 * and it shows the skin's idle frame. The pressed frame is shown on mouse down. Release calls
 * MusicStop on the "spr_MusicPlay" object and restores the idle frame.
 */
using UnityEngine;

public class MusicStopScript : MonoBehaviour {
	
	private Object[] newSprites;
	private OverMind overMindScript;
	
	void Awake() {
		newSprites = Resources.LoadAll("music_button");
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
	}
	
	/// <summary>
	/// Turning the settings off hides the renderer and disables the collider, so the hidden button
	/// takes no clicks.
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
	/// The Stop idle frames are 3, 11, 19, 27 and 35, eight apart per skin.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[3] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[11] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[19] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[27] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[35] as Sprite;
			break;
		}
	}
	
	/// <summary>
	/// Each pressed frame is one past its idle frame.
	/// </summary>
	void OnMouseDown() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[4] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[12] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[20] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[28] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[36] as Sprite;
			break;
		}
	}
	
	void OnMouseUp () {
		// The play button is found by name on every click.
		GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().MusicStop();
		SpriteUpdate();
	}
}
