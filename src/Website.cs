using UnityEngine;

public class Website : MonoBehaviour
{	

	// Use this for initialization
	void Start()
	{
		
	}

	void OnMouseOver()
	{
		// Runs each frame while hovered: 15 degrees per second around the local up axis.
		transform.Rotate (Vector3.up, 15 * Time.deltaTime);
	}

	/// <summary>
	/// Fires on release even when the pointer has left the logo.
	/// </summary>
	void OnMouseUp()
	{
		Application.OpenURL("http://game.example/");
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
