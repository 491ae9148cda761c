/*
 * Draws the skip-intro checkbox on the settings panel and flips OverMind.SkipLaunchAndIntro on
 * click. The label and the button appear only while RightBarScript.SettingsOn is true, and the
 * sprite shows the current setting in the current skin.
 */
using UnityEngine;

public class SkipIntroScript : MonoBehaviour {
	private UnityEngine.Object[] newSprites;

	private OverMind overMindScript;

	void Awake () {
		newSprites = Resources.LoadAll("main_check");

		GameObject overMindInstance = GameObject.Find("OverMind");

		overMindScript = overMindInstance.GetComponent<OverMind>();
	}

	void OnGUI() {
		if(GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn)
			GUI.Label(new Rect(240, 110, 130, 15), overMindScript.SettingsTextString[1], overMindScript.SettingsTextStyle);
	}

	/// <summary>
	/// Showing the button also refreshes its sprite, so it matches any setting or skin change made
	/// while it was hidden.
	/// </summary>
	public void ButtonEnable() {
		if(GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn) {
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			
			SpriteUpdate();
		}
		else {
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	public void SpriteUpdate() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		bool skipSetting = overMindScript.SkipLaunchAndIntro;

		// Each skin has a pair of sprites: the odd index when skipping is off, the even one after
		// it when it is on.
		switch (overMindScript.SkinSetting) {
			case "tb":
				if(skipSetting) spriteRenderer.sprite = (Sprite)newSprites[2];
				else spriteRenderer.sprite = (Sprite)newSprites[1];
				break;
			case "am":
				if(skipSetting) spriteRenderer.sprite = (Sprite)newSprites[4];
				else spriteRenderer.sprite = (Sprite)newSprites[3];
				break;
			case "ru":
				if(skipSetting) spriteRenderer.sprite = (Sprite)newSprites[6];
				else spriteRenderer.sprite = (Sprite)newSprites[5];
				break;
			case "ow":
				if(skipSetting) spriteRenderer.sprite = (Sprite)newSprites[8];
				else spriteRenderer.sprite = (Sprite)newSprites[7];
				break;
			case "ar":
				if(skipSetting) spriteRenderer.sprite = (Sprite)newSprites[10];
				else spriteRenderer.sprite = (Sprite)newSprites[9];
				break;
		}
	}

	/// <summary>
	/// The setting changes in OverMind at once and the sprite is redrawn right away.
	/// </summary>
	void OnMouseUp() {
		overMindScript.SkipLaunchAndIntro = !overMindScript.SkipLaunchAndIntro;

		SpriteUpdate();
	}
}
