/*
 * Shows the help button in the current skin, using sprites 1 to 5 loaded from "main_help", and on
 * click hands "TB_Help.html" to Process.Start.
 */
using System.Diagnostics;
using UnityEngine;

public class HelpScript : MonoBehaviour {
	private UnityEngine.Object[] newSprites;

	private OverMind overMindScript;

	void Awake () {
		newSprites = Resources.LoadAll("main_help");

		GameObject overMindInstance = GameObject.Find("OverMind");

		overMindScript = overMindInstance.GetComponent<OverMind>();
	}

	public void SpriteUpdate() {
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		// One sprite per skin; an unknown skin leaves the sprite unchanged.
		switch (overMindScript.SkinSetting) {
			case "tb":
				spriteRenderer.sprite = (Sprite)newSprites[1];
				break;
			case "am":
				spriteRenderer.sprite = (Sprite)newSprites[2];
				break;
			case "ru":
				spriteRenderer.sprite = (Sprite)newSprites[3];
				break;
			case "ow":
				spriteRenderer.sprite = (Sprite)newSprites[4];
				break;
			case "ar":
				spriteRenderer.sprite = (Sprite)newSprites[5];
				break;
		}
	}

	void OnMouseUp() {
		Process.Start("TB_Help.html");
	}
}
