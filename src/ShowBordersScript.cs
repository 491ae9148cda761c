/*
 * Runs the show-borders checkbox, which is backed by OverMind.WindowBorder. ButtonEnable and OnGUI
 * both require RightBarScript.SettingsOn to be true and MusicMenuScript.musicMenuOpened to be
 * false, so the box and its label at settings text index 4 hide while the music menu is open.
 * SpriteUpdate picks the image by skin and flag, and a click inverts the flag.
 */
using UnityEngine;

public class ShowBordersScript : MonoBehaviour {

	private Object[] newSprites;
	private OverMind overMindScript;

	/// <summary>
	/// Awake caches OverMind; a scene without an object named OverMind makes GetComponent throw
	/// here.
	/// </summary>
	void Awake () {

		newSprites = Resources.LoadAll("main_check");

		var OverMindObj = GameObject.Find("OverMind");
		overMindScript = OverMindObj.GetComponent<OverMind>();

	}

	/// <summary>
	/// With the music menu open, the renderer and collider are both off, so the box can't be seen
	/// or clicked. On show, SpriteUpdate brings the image up to date.
	/// </summary>
	public void ButtonEnable () {

		var rightBarObj = GameObject.Find("spr_RightBar");
		var rightBarScript = rightBarObj.GetComponent<RightBarScript>();

		var musMenuObj = GameObject.Find("spr_MusicMenu");
		var musMenuScript = musMenuObj.GetComponent<MusicMenuScript>();

		if (rightBarScript.SettingsOn && !musMenuScript.musicMenuOpened) {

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
	/// Uses the same two conditions as ButtonEnable, read again on every GUI event, so the label
	/// disappears as soon as the music menu opens.
	/// </summary>
	void OnGUI() {

		var rightBarObj = GameObject.Find("spr_RightBar");
		var rightBarScript = rightBarObj.GetComponent<RightBarScript>();

		var musMenuObj = GameObject.Find("spr_MusicMenu");
		var musMenuScript = musMenuObj.GetComponent<MusicMenuScript>();

		if (rightBarScript.SettingsOn && !musMenuScript.musicMenuOpened) {

			GUI.Label(new Rect(240, 204, 130, 15), overMindScript.SettingsTextString[4], overMindScript.SettingsTextStyle);

		}
	}

	public void SpriteUpdate () {

		var currentRenderer = GetComponent<SpriteRenderer>();
		bool isChecked = overMindScript.WindowBorder;

		// For the n-th skin in the order tb, am, ru, ow, ar, unchecked is 2n-1 and checked is 2n;
		// for example, "ar" gives 9 or 10. An unknown code leaves the sprite as it is.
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
	/// WindowBorder is inverted before the refresh so that the sprite reflects the new value.
	/// </summary>
	void OnMouseUp () {

		overMindScript.WindowBorder = !overMindScript.WindowBorder;
		SpriteUpdate (); 

	}

}
