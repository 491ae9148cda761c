/*
 * Scrolls the language menu rows: languageIndex is static, so both arrows share it, and each click
 * moves it by one and shifts every "LangMenu" row's positionNumber the same way.
 */
using UnityEngine;

public class LanguageArrowScript : MonoBehaviour {
	public static int languageIndex = 4;

	public int border {
		get;
		set;
	}

	void Awake() {
		// The y position is cut to an int to tell the arrows apart: -85 gives border 0, -153 gives
		// 5, and any other value leaves border at 0.
		int yPos = (int)gameObject.GetComponent<Transform>().position.y;

		switch(yPos) {
			case -85:
				border = 0;
				break;
			case -153:
				border = 5;
				break;
		}
	}

	void OnMouseUp() {
		// With a border above 0 the index rises while below border - 1; with border 0 it falls
		// while above its starting value of 4.
		if(border > 0) {
			if(languageIndex < border - 1) {
				languageIndex++;

				GameObject[] langMenuRows = GameObject.FindGameObjectsWithTag("LangMenu");

				foreach(GameObject langMenuRow in langMenuRows) {
					langMenuRow.GetComponent<LanguagePopupMenuScript>().positionNumber++;
				}
			}
		}
		else {
			if(languageIndex > 4) {
				languageIndex--;

				GameObject[] langMenuRows = GameObject.FindGameObjectsWithTag("LangMenu");

				foreach(GameObject langMenuRow in langMenuRows) {
					langMenuRow.GetComponent<LanguagePopupMenuScript>().positionNumber--;
				}
			}
		}
	}

	/// <summary>
	/// Arrows accept clicks only while the language menu is open.
	/// </summary>
	public void SpriteUpdate() {
		if(GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened) {
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		else {
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
