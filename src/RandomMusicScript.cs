/*
 * Runs the random-music checkbox. ButtonEnable shows it only while RightBarScript.SettingsOn is
 * true, OnGUI draws its label from settings text index 6 under the same condition, and
 * SpriteUpdate picks the image from the skin and OverMind.RandomMusic. A click inverts that flag.
 */
using UnityEngine;

public class RandomMusicScript : MonoBehaviour {

	private Object[] newSprites;
	private OverMind overMindScript;

	/// <summary>
	/// Caches the sprite set and OverMind; later methods use both without checking them.
	/// </summary>
	void Awake () {

		newSprites = Resources.LoadAll("main_check");

		var OverMindObj = GameObject.Find("OverMind");
		overMindScript = OverMindObj.GetComponent<OverMind>();

	}

	/// <summary>
	/// Switching the collider along with the renderer keeps clicks from reaching a hidden box. The
	/// sprite is refreshed only when the box is shown.
	/// </summary>
	public void ButtonEnable () {

		var rightBarObj = GameObject.Find("spr_RightBar");
		var rightBarScript = rightBarObj.GetComponent<RightBarScript>();

		if (rightBarScript.SettingsOn) {

			var currentRenderer = GetComponent<SpriteRenderer>();
			currentRenderer.enabled = true;
			GetComponent<BoxCollider2D>().enabled = true;
			SpriteUpdate ();

		} else {

			var currentRenderer = GetComponent<SpriteRenderer>();
			currentRenderer.enabled = false;
			GetComponent<BoxCollider2D>().enabled = false;

		}
	}

	/// <summary>
	/// OnGUI can run several times per frame, and the right bar is looked up again on each call.
	/// This label's rectangle is taller than the others.
	/// </summary>
	void OnGUI() {

		var rightBarObj = GameObject.Find("spr_RightBar");
		var rightBarScript = rightBarObj.GetComponent<RightBarScript>();

		if (rightBarScript.SettingsOn) {

			GUI.Label(new Rect(240, 269, 112, 28), overMindScript.SettingsTextString[6], overMindScript.SettingsTextStyle);

		}
	}

	public void SpriteUpdate () {

		var currentRenderer = GetComponent<SpriteRenderer>();
		bool isChecked = overMindScript.RandomMusic;

		// Index pairs: tb 1/2, am 3/4, ru 5/6, ow 7/8, ar 9/10, unchecked first. A skin code
		// outside these leaves the sprite unchanged.
		switch(overMindScript.SkinSetting) {

			case "tb":
					if (isChecked) {
						currentRenderer.sprite = (Sprite)newSprites[2];
					} else {
						currentRenderer.sprite = (Sprite)newSprites[1];
					}
					break;

			case "am":
					if (isChecked) {
						currentRenderer.sprite = (Sprite)newSprites[4];
					} else {
						currentRenderer.sprite = (Sprite)newSprites[3];
					}
					break;

			case "ru":
					if (isChecked) {
						currentRenderer.sprite = (Sprite)newSprites[6];
					} else {
						currentRenderer.sprite = (Sprite)newSprites[5];
					}
					break;

			case "ow":
					if (isChecked) {
						currentRenderer.sprite = (Sprite)newSprites[8];
					} else {
						currentRenderer.sprite = (Sprite)newSprites[7];
					}
					break;

			case "ar":
					if (isChecked) {
						currentRenderer.sprite = (Sprite)newSprites[10];
					} else {
						currentRenderer.sprite = (Sprite)newSprites[9];
					}
					break;

		}

	}

	/// <summary>
	/// Flip, then refresh, so the image shows the new value.
	/// </summary>
	void OnMouseUp () {

		overMindScript.RandomMusic = !overMindScript.RandomMusic;
		SpriteUpdate (); 

	}

}
