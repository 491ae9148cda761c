/*
 * Checks a remote version list against the local mod version, offers a newer build for download,
 * and runs the downloaded installer. Awake fetches the list synchronously and sets serverState, an
 * index into OverMind.OtherTextString that OnGUI draws under the button: 2 at start, 3 on a failed
 * fetch or download, 4 when a newer entry is found, 6 while downloading, 5 once finished.
 * ModVersionCheck must run after Awake and picks versionToDownload. A click in state 4 starts an
 * async download, whose completion handler raises downloadIsFinished. Update then runs the
 * installer, refreshes the local version, checks again and deletes the installer file.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Diagnostics;
using UnityEngine;

public class DownloadScript : MonoBehaviour {
	private UnityEngine.Object[] newSprites;

	private OverMind overMindScript;

	private string newModVersion;

	private WebClient throwbackWebClient;

	/// <summary>
	/// Index into OverMind.OtherTextString; OnGUI, the mouse handlers and ModVersionCheck all
	/// branch on it.
	/// </summary>
	private int serverState;

	private GUIStyle webStyle;

	private SpriteRenderer spriteRenderer;

	private Uri downloadUri;
	public int downloadProgressPercent;

	private string versionToDownload;

	private bool exitAfterUpdate;

	private bool downloadIsFinished;

	void Awake () {
		newSprites = Resources.LoadAll("download_button");

		GameObject overMindInstance = GameObject.Find("OverMind");

		overMindScript = overMindInstance.GetComponent<OverMind>();

		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

		throwbackWebClient = new WebClient();

		serverState = 2;
		downloadProgressPercent = 0;
		exitAfterUpdate = false;
		downloadIsFinished = false;

		webStyle = new GUIStyle();
		webStyle.font = (Font)Resources.Load("ARIALUNI");
		webStyle.alignment = TextAnchor.MiddleCenter;
		webStyle.fontSize = 12;
		webStyle.normal.textColor = Color.white;
		webStyle.clipping = TextClipping.Clip;

		try { 
			newModVersion = throwbackWebClient.DownloadString(
					"http://updates.example/TBL/ver.html");
		}
		catch (Exception problem) {
			UnityEngine.Debug.LogException(problem, this);
			// State 3 makes ModVersionCheck return at once, so newModVersion is never split when
			// the fetch failed.
			serverState = 3;
		}
	}

	void OnGUI() {
		// Nothing is drawn while the language menu is open; during a download (state 6) the second
		// branch appends the progress, e.g. "<text> 42%".
		if(!GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened && serverState != 6) {
			GUI.Label(new Rect(7, 346, 98, 18), overMindScript.OtherTextString[serverState], webStyle);
		}
		else if (!GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened) {
			GUI.Label(new Rect(7, 346, 98, 18), overMindScript.OtherTextString[serverState] + " " + downloadProgressPercent.ToString() + "%", webStyle);
		}
	}

	public void ModVersionCheck() {
		if(serverState == 3) {
			return;
		}

		// The server list holds entries separated by "; ", each a dotted version that may end in
		// 'L'.
		string[] separator = {"; "};
		string[] serverVersionNumbers = newModVersion.Split(separator, 
				StringSplitOptions.RemoveEmptyEntries);

		bool newWeaponsIsSwitchedOn = false;

		// When NewWeaponsEnabled, NewWeaponsSwitch is called before ModVersion is read and again
		// afterwards, so the version compared is the one read between the two calls.
		if(overMindScript.NewWeaponsEnabled) {
			GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().NewWeaponsSwitch();
			newWeaponsIsSwitchedOn = true;
		}

		separator[0] = ".";
		string[] localVersionNumbers = overMindScript.ModVersion.Split(separator, 
				StringSplitOptions.RemoveEmptyEntries);

		// Missing local parts count as zero: "1.2" becomes {"1","2","0"}, so three parts are
		// always compared.
		string[] paddedLocalVersion = {"0", "0", "0"};

		for(int counter = 0; counter < localVersionNumbers.Length && counter < paddedLocalVersion.Length; counter++) {
			paddedLocalVersion[counter] = localVersionNumbers[counter];
		}

		if(newWeaponsIsSwitchedOn)
			GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().NewWeaponsSwitch();

		// Entries are tried in order and the first one newer than the local version wins. Example:
		// list "1.2.3; 1.3.0L" with local "1.2.3": the first entry is equal in every part, so the
		// loop moves on; the second loses its 'L', sets exitAfterUpdate, and at part 1 has 3 > 2,
		// giving state 4 and versionToDownload "130".
		for(int counter = 0 ; counter < serverVersionNumbers.Length; counter++) {
			if(serverVersionNumbers[counter][serverVersionNumbers[counter].Length - 1] == 'L') {
				exitAfterUpdate = true;

				serverVersionNumbers[counter] = 
					serverVersionNumbers[counter].Remove(serverVersionNumbers[counter].Length - 1);
			}

			separator[0] = ".";

			string[] currentServerVersion = 
				serverVersionNumbers[counter].Split(separator, 
						StringSplitOptions.RemoveEmptyEntries);

			// Parts are compared left to right: a larger server part means newer and ends the
			// search, a smaller one drops this entry, and equal parts move on to the next.
			for(int subCounter = 0; subCounter < paddedLocalVersion.Length; subCounter++) {
				if(Convert.ToInt32(currentServerVersion[subCounter]) >
						Convert.ToInt32(paddedLocalVersion[subCounter])) {
					serverState = 4;
					versionToDownload = 
						currentServerVersion[0] + 
						currentServerVersion[1] + 
						currentServerVersion[2];
					return;
				}
				else if(Convert.ToInt32(currentServerVersion[subCounter]) <
						Convert.ToInt32(paddedLocalVersion[subCounter])) {
					break;
				}
			}

			// Reached only when this entry was not chosen, so an 'L' on a skipped entry does not
			// carry over to a later one.
			exitAfterUpdate = false;
		}
	}

	public void ButtonEnable() {
		if(!GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened) {
			// The button is shown and clickable only while the language menu is closed.
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		else {
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void OnMouseEnter() {
		if(serverState == 4) {
			spriteRenderer.sprite = (Sprite)newSprites[1];
		}
	}

	void OnMouseExit() {
		if(serverState != 6) {
			spriteRenderer.sprite = (Sprite)newSprites[2];
		}
	}

	void OnMouseUp() {
		// Only state 4 starts a download; switching to 6 first makes further clicks do nothing and
		// keeps the hover and exit handlers from swapping the sprite.
		if(serverState == 4) {
			serverState = 6;
			spriteRenderer.sprite = (Sprite)newSprites[2];

			WebClient fileDownloader = new WebClient();
			downloadUri = 
				new Uri("http://updates.example/TBL/TB_Update" + 
						versionToDownload + ".exe");

			fileDownloader.DownloadFileCompleted += 
				new AsyncCompletedEventHandler(ThrowbackDownloadCompleted);

			fileDownloader.DownloadProgressChanged += 
				new DownloadProgressChangedEventHandler(ThrowbackDownloadChanged);

			// The installer is saved in the working directory under the name Update later starts,
			// e.g. "TB_Update130.exe".
			fileDownloader.DownloadFileAsync(downloadUri, 
					"TB_Update" + versionToDownload + ".exe");
		}
	}

	/// <summary>
	/// Runs when the async download ends; the WebClient is disposed here because OnMouseUp keeps no
	/// reference to it.
	/// </summary>
	void ThrowbackDownloadCompleted(object sender, AsyncCompletedEventArgs e) {
		((WebClient)sender).Dispose();

		if(e.Error != null) {
			serverState = 3;
			downloadProgressPercent = 0;
			return;
		}

		serverState = 5;
		// The process work is left to Update, which checks this flag every frame.
		downloadIsFinished = true;
	}

	void ThrowbackDownloadChanged(object sender, DownloadProgressChangedEventArgs e) {
		downloadProgressPercent = e.ProgressPercentage;
	}

	/// <summary>
	/// Runs the installer once per finished download. When exitAfterUpdate is set the application
	/// quits right after starting it; otherwise the frame blocks until the installer exits.
	/// </summary>
	void Update() {
		if(downloadIsFinished) {
			if(overMindScript.NewWeaponsEnabled) {
				GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().NewWeaponsSwitch();
			}

			Process updater = new Process();

			updater.StartInfo.FileName = "TB_Update" + versionToDownload + ".exe";

			updater.Start();

			if(exitAfterUpdate) {
				Application.Quit();
			}
			else {
				updater.WaitForExit();
			}

			updater.Dispose();

			downloadProgressPercent = 0;

			// After the installer, the local info is refreshed so ModVersionCheck compares against
			// the newly installed version and may offer a further entry.
			GameObject.Find("OverMind").GetComponent<Startup>().RefreshThrowbackInfo();

			ModVersionCheck();

			char[] separator = {'.'};
			// The file to delete is named from the refreshed local version, not from
			// versionToDownload, which the ModVersionCheck call above may have overwritten; after
			// installing 1.3.0 this deletes "TB_Update130.exe".
			string[] newLocalVersionNums = overMindScript.ModVersion.Split(separator, StringSplitOptions.RemoveEmptyEntries);

			string[] versionToDelete = {"0", "0", "0"};

			for(int counter = 0; counter < newLocalVersionNums.Length && counter < versionToDelete.Length; counter++) {
				versionToDelete[counter] = newLocalVersionNums[counter];
			}

			File.Delete("TB_Update" + versionToDelete[0] + versionToDelete[1] + versionToDelete[2] + ".exe");

			downloadIsFinished = false;
		}
	}
}
