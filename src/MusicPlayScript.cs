/*
 * Acts as the Play button of the music controls. It owns an AudioSource added at wake with volume
 * 0.5, which the volume buttons step through MusicVolumeUp and MusicVolumeDown. On release, if the
 * object's audio is not playing, a coroutine releases the old clip and loader. It then loads a WAV
 * named by OverMind.MusicLastSelected and plays it on that source.
 */
using UnityEngine;
using System.Collections;

public class MusicPlayScript : MonoBehaviour {

	private Object[] newSprites;
	private OverMind overMindScript;
	private AudioSource musicSource;
	private WWW musicLoader;
	
	void Awake() {
		newSprites = Resources.LoadAll("music_button");
		
		// The volume methods and the loader all act on this reference.
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.volume = 0.5f;
		
		GameObject overMindInstance = GameObject.Find("OverMind");
		overMindScript = overMindInstance.GetComponent<OverMind>();
	}
	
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
	/// The "music_button" sheet holds eight frames per skin. Play idle sits at 1, 9, 17, 25 and 33,
	/// and its pressed frame is one higher.
	/// </summary>
	public void SpriteUpdate() {
		SpriteRenderer sp = renderer as SpriteRenderer;
		
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[1] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[9] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[17] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[25] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[33] as Sprite;
			break;
		}
	}

	void OnMouseDown() {
		SpriteRenderer sp = renderer as SpriteRenderer;
			
		switch(overMindScript.SkinSetting) {
		case "tb":
			sp.sprite = newSprites[2] as Sprite;
			break;
		case "am":
			sp.sprite = newSprites[10] as Sprite;
			break;
		case "ru":
			sp.sprite = newSprites[18] as Sprite;
			break;
		case "ow":
			sp.sprite = newSprites[26] as Sprite;
			break;
		case "ar":
			sp.sprite = newSprites[34] as Sprite;
			break;
		}
	}
	
	public void MusicStop() {
		audio.Stop();
	}
	
	public void MusicVolumeUp() {
		// Each call adds 0.05, so from the starting 0.5 ten calls bring it to about 1.
		if (musicSource.volume < 1f) {
			musicSource.volume += 0.05f;
		}
	}
	
	public void MusicVolumeDown() {
		if (musicSource.volume > 0f) {
			musicSource.volume -= 0.05f;
		}
	}
	
	void OnMouseUp() {
		SpriteUpdate();
		
		// Loading starts only when nothing is playing, so clicks during playback do not restart
		// the track.
		if (!audio.isPlaying) {
			StartCoroutine(LoadMusic());
		}
	}
	
	IEnumerator LoadMusic() {
		string applicationPath = Application.dataPath;
		
		// The previous clip and its loader are released before loading another so they do not
		// accumulate.
		if(musicSource.clip != null) {
			Destroy(musicSource.clip);
		}
		if(musicLoader != null) {
			musicLoader.Dispose();
		}
		
		musicLoader = new WWW("file:///" + applicationPath.Remove(applicationPath.Length - 14) + "mods/Throwback/Sound/Hudba/" + overMindScript.MusicLastSelected + ".wav");
		// Yielding the WWW waits until the file has loaded before the clip is read. The false
		// argument asks for a non-3D clip.
		yield return musicLoader;
		
		musicSource.clip = musicLoader.GetAudioClip(false);
		musicSource.Play();

	}
}
