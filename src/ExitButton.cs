/*
 * Draws the exit label and swaps the exit button's sprite by skin for normal, hover and pressed
 * looks; releasing the mouse quits the application. OverMind.ButtonSprites holds three entries per
 * skin in the order normal, hover, pressed, starting at 1 for "tb" and stepping by 3 for each
 * further skin.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	private OverMind overMindScript;

	void Awake() {
		GameObject overMindInstance = GameObject.Find("OverMind");

		overMindScript = overMindInstance.GetComponent<OverMind>();
	}

	void OnGUI() {
		GUI.Label(new Rect(186, 346, 175, 24), overMindScript.MainTextString[2], overMindScript.MainTextStyle);
	}
	public void SpriteUpdate() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// An unknown SkinSetting matches no case and leaves the current sprite as it is.
		switch (overMindScript.SkinSetting) {
			case "tb":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[1];
				break;
			case "am":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[4];
				break;
			case "ru":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[7];
				break;
			case "ow":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[10];
				break;
			case "ar":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[13];
				break;
		}
	}

	/// <summary>
	/// Each hover index is one past the matching normal index in SpriteUpdate.
	/// </summary>
	void OnMouseEnter() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		switch (overMindScript.SkinSetting) {
			case "tb":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[2];
				break;
			case "am":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[5];
				break;
			case "ru":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[8];
				break;
			case "ow":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[11];
				break;
			case "ar":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[14];
				break;
		}
	}

	/// <summary>
	/// Leaving the button restores the normal sprite for the current skin.
	/// </summary>
	void OnMouseExit() {
		SpriteUpdate();
	}

	/// <summary>
	/// Each pressed index is two past the matching normal index.
	/// </summary>
	void OnMouseDown() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		switch (overMindScript.SkinSetting) {
			case "tb":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[3];
				break;
			case "am":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[6];
				break;
			case "ru":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[9];
				break;
			case "ow":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[12];
				break;
			case "ar":
				spriteRenderer.sprite = (Sprite)overMindScript.ButtonSprites[15];
				break;
		}
	}

	void OnMouseUp() {
		Application.Quit();
	}
}
