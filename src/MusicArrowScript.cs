/*
 * Serves as one of two scroll arrows for the music list. Its height decides its direction. A click
 * moves the shared static musicIndex by one and moves every "MusMenu" row's positionNumber the
 * same way, so row labels and selections shift together.
 */
using UnityEngine;

public class MusicArrowScript : MonoBehaviour {
	
	public int border { get; set; }
	
	/// <summary>
	/// Shared by all arrows and rows. Menu closing resets it to 4, and 4 cancels out of the rows'
	/// offset arithmetic.
	/// </summary>
	public static int musicIndex = 4;
	
	void Awake() {
		switch ((int)transform.position.y) {
		case 52:
			border = 0;
			break;
		case -18:
			border = 5;
			break;
		}
	}
	
	void OnMouseUp() {
		
		// A positive border marks the arrow at y -18. The arrow at y 52, and any other height,
		// takes the else branch because border defaults to 0.
		if (border > 0) {
			if (musicIndex < border - 1) {
				musicIndex++;
				
				GameObject[] musicMenuRows = GameObject.FindGameObjectsWithTag("MusMenu");
				foreach (GameObject musicMenuRow in musicMenuRows) {
					musicMenuRow.GetComponent<MusicPopupMenuScript>().positionNumber++;
				}
			}
		}
		else {
			if (musicIndex > 4) {
				musicIndex--;
				
				GameObject[] musicMenuRows = GameObject.FindGameObjectsWithTag("MusMenu");
				foreach (GameObject musicMenuRow in musicMenuRows) {
					musicMenuRow.GetComponent<MusicPopupMenuScript>().positionNumber--;
				}
			}
		}
	}
	
	/// <summary>
	/// The collider follows the menu's open flag, so the arrow takes clicks only while the list is
	/// shown.
	/// </summary>
	public void SpriteUpdate() {
		if (GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened) {
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		} else {
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
