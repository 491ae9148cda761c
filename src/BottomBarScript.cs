/*
 * Keeps the bottom bar sprite in step with the skin. Awake loads the "BottomBar" sprites and
 * caches OverMind, and SpriteUpdate picks one by OverMind.SkinSetting.
 */
using UnityEngine;

public class BottomBarScript : MonoBehaviour {

	private Object[] newSprites;
	private OverMind overMindScript;

	void Awake () {

		newSprites = Resources.LoadAll("BottomBar");

		var OverMindObj = GameObject.Find("OverMind");
		overMindScript = OverMindObj.GetComponent<OverMind>();

	}

	public void SpriteUpdate () {

		var currentRenderer = GetComponent<SpriteRenderer>();

		// Indices run tb 1, ru 2, am 3, ow 4, ar 5. An unknown code matches no case and leaves the
		// sprite as it was.
		switch(overMindScript.SkinSetting) {

			case "tb":
					currentRenderer.sprite = (Sprite)newSprites[1];
					break;

			case "ru":
					currentRenderer.sprite = (Sprite)newSprites[2];
					break;

			case "am":
					currentRenderer.sprite = (Sprite)newSprites[3];
					break;

			case "ow":
					currentRenderer.sprite = (Sprite)newSprites[4];
					break;

			case "ar":
					currentRenderer.sprite = (Sprite)newSprites[5];
					break;

		}

	}

	void Start () {

	}

	void Update () {

	}

}
