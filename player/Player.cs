// The player: stands in for the Unity player and the launcher's scene. It builds the scene in the working
// folder (the game folder), sends Start, then runs a frame after each command read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Runs the launcher's scene headlessly, with Main, Run and Close driving it. Scene order is set by
/// creation: every message the player sends reaches the objects in the order they were created.
/// Main calls Start once, then passes each input line to Run until input ends, quit is read or a
/// script calls Application.Quit. Run turns a command into mouse messages, typed text or silent
/// frames, and then runs one printed frame, except after quit or a malformed command. Close is
/// guarded, so OnApplicationQuit goes out once even when Dispose follows quit.
/// </summary>
public class Player : IDisposable
{
    /// <summary>
    /// One frame is 1/60 s, about 0.0167. It is every frame's deltaTime and the step that wait
    /// divides its seconds by.
    /// </summary>
    private const float FrameTime = 1f / 60f;
    /// <summary>
    /// Send walks this list in creation order, so OverMind, added first, gets each message before
    /// the other scripts.
    /// </summary>
    private readonly List<GameObject> scene = new List<GameObject>();
    private bool closed;

    public static void Main()
    {
        using (Player player = new Player())
        {
            player.Start();
            string line;
            // The loop stops at end of input (ReadLine gives null) or when Run returns false.
            // Either way the using block's Dispose calls Close, so OnApplicationQuit is sent even
            // without a quit command.
            while ((line = Console.ReadLine()) != null && player.Run(line)) { }
        }
    }

    /// <summary>Builds the scene: OverMind first; each object gets its renderer and, where it is clicked, its
    /// collider before its scripts, whose Awake reads them.</summary>
    public Player()
    {
        // Application and GUI hold static state, so a Player built after another in the same
        // process would otherwise start with a pending quit or a focused control.
        Application.quitRequested = false;
        GUI.FocusControl("");
        Add("OverMind", false, typeof(OverMind), typeof(Startup));
        Add("spr_BottomBar", false, typeof(BottomBarScript));
        Add("spr_RightBar", false, typeof(RightBarScript));
        Add("spr_StartButton", true, typeof(StartButtonScript));
        Add("spr_SettingsButton", true, typeof(SettingsButtonScript));
        Add("spr_ExitButton", true, typeof(ExitButton));
        Add("spr_ExitAfterStartCheck", true, typeof(ExitAfterStartScript));
        Add("spr_SkipIntroCheck", true, typeof(SkipIntroScript));
        Add("spr_LaunchInWindowCheck", true, typeof(LaunchInWindowScript));
        Add("spr_CustomResolutionCheck", true, typeof(CustomResolutionScript));
        Add("spr_ShowBordersCheck", true, typeof(ShowBordersScript));
        Add("spr_RandomMusicCheck", true, typeof(RandomMusicScript));
        Add("spr_NewWeaponsCheck", true, typeof(NewWeaponsScript));
        Add("fab_ResolutionTextField1", false, typeof(ResolutionTextFieldScript));
        Add("fab_ResolutionTextField2", false, typeof(ResolutionTextFieldScript));
        Add("spr_Help", true, typeof(HelpScript));
        Add("spr_Download", true, typeof(DownloadScript));
        Add("spr_LanguageMenu", true, typeof(LanguageMenuScript));
        Add("spr_MusicMenu", true, typeof(MusicMenuScript));
        Add("spr_MusicLine", false, typeof(MusicLineScript));
        int[] langRows = { -82, -105, -120, -135, -150 };
        for (int i = 0; i < langRows.Length; i++)
            Add("spr_LangRow" + i, "LangMenu", langRows[i], typeof(LanguagePopupMenuScript));
        Add("spr_LangArrowUp", "LangArrow", -85, typeof(LanguageArrowScript));
        Add("spr_LangArrowDown", "LangArrow", -153, typeof(LanguageArrowScript));
        int[] musicRows = { 52, 33, 17, 1, -15 };
        for (int i = 0; i < musicRows.Length; i++)
            Add("spr_MusicRow" + i, "MusMenu", musicRows[i], typeof(MusicPopupMenuScript));
        Add("spr_MusicArrowUp", "MusArrow", 52, typeof(MusicArrowScript));
        Add("spr_MusicArrowDown", "MusArrow", -18, typeof(MusicArrowScript));
        Add("spr_MusicPlay", true, typeof(MusicPlayScript));
        Add("spr_MusicStop", true, typeof(MusicStopScript));
        Add("spr_MusicVolumeUp", true, typeof(MusicVolumeUpScript));
        Add("spr_MusicVolumeDown", true, typeof(MusicVolumeDownScript));
        Add("spr_SkinTB", true, typeof(TBSkinScript));
        Add("spr_SkinAM", true, typeof(AMSkinScript));
        Add("spr_SkinRU", true, typeof(RUSkinScript));
        Add("spr_SkinOW", true, typeof(OWSkinScript));
        Add("spr_SkinAR", true, typeof(ARSkinScript));
        Add("spr_Website", true, typeof(Website));
    }

    private void Add(string name, bool clicked, params Type[] scripts)
    {
        Place(new GameObject(name), clicked, scripts);
    }

    /// <summary>
    /// These are tagged, positioned list entries that always take clicks. Tag and position are set
    /// before Place adds the script, so its Awake can read both.
    /// </summary>
    private void Add(string name, string tag, float y, Type script)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        gameObject.transform.position = new Vector3(0, y, 0);
        Place(gameObject, true, script);
    }

    private void Place(GameObject gameObject, bool clicked, params Type[] scripts)
    {
        gameObject.AddComponent<SpriteRenderer>();
        if (clicked)
            gameObject.AddComponent<BoxCollider2D>();
        foreach (Type script in scripts)
            gameObject.AddComponent(script);
        // The GameObject constructor already put the object in GameObject.all, so Find can see it
        // during Awake, but Send reaches it only from here on.
        scene.Add(gameObject);
    }

    /// <summary>Start goes to every object, then the first frame shows the start screen.</summary>
    public void Start()
    {
        Send("Start");
        Frame();
    }

    /// <summary>Runs one command and then one frame; false once the window has closed.</summary>
    public bool Run(string command)
    {
        // Trims the line and splits it on spaces into at most three words, dropping empty entries,
        // so typed text keeps its spaces: "type WidthOfResField 12 34" gives words[2] = "12 34".
        string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        if (verb == "quit")
        {
            Close();
            return false;
        }
        // A lone word other than quit prints usage and returns before Frame, so no frame runs for
        // it. A blank line passes this check and just runs a frame.
        if (words.Length < 2 && verb != "")
        {
            Console.Error.WriteLine("usage: click NAME | hover NAME | type CONTROL TEXT | wait SECONDS | quit");
            return true;
        }
        switch (verb)
        {
            case "click":
                // The mouse messages go out back to back with no frame between them; hover sends
                // OnMouseOver only once.
                Mouse(words[1], "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseExit");
                break;
            case "hover":
                Mouse(words[1], "OnMouseEnter", "OnMouseOver", "OnMouseExit");
                break;
            case "type":
                // TypedText reaches only the TextField named by the focused control, and only
                // during this frame. Focus and text are then cleared, so the frame at the end of
                // Run sees the field unfocused.
                GUI.FocusControl(words[1]);
                GUI.TypedText = words.Length > 2 ? words[2] : "";
                Frame();
                GUI.FocusControl("");
                GUI.TypedText = null;
                break;
            case "wait":
                TextWriter screen = Console.Out;
                Console.SetOut(TextWriter.Null);
                // The count is seconds / FrameTime cut to an int, about seconds × 60. The loop
                // runs one frame fewer, about 16 ms apart and printing nothing, and the frame at
                // the end of Run makes up the count and prints. A count of 1 or less runs no frame
                // here.
                for (int frames = (int)(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); frames > 1; frames--)
                {
                    Frame();
                    System.Threading.Thread.Sleep((int)(FrameTime * 1000));
                }
                Console.SetOut(screen);
                break;
            case "":
                break;
            default:
                Console.Error.WriteLine("unknown command: " + verb);
                break;
        }
        Frame();
        // This is checked after the frame, so a Quit called during Update or OnGUI lets that frame
        // finish before OnApplicationQuit is sent.
        if (Application.quitRequested)
        {
            Close();
            return false;
        }
        return true;
    }

    /// <summary>Mouse events reach an object only while its collider is enabled, as in Unity.</summary>
    private void Mouse(string name, params string[] events)
    {
        // Find returns the first object with that name. An unknown name, an object with no
        // collider or a disabled collider makes the command do nothing.
        GameObject target = GameObject.Find(name);
        BoxCollider2D collider = target == null ? null : target.GetComponent<BoxCollider2D>();
        if (collider == null || !collider.enabled)
            return;
        foreach (string message in events)
            target.SendMessage(message);
    }

    public void Frame()
    {
        Time.deltaTime = FrameTime;
        Send("Update");
        Send("OnGUI");
        Console.WriteLine("---");
    }

    private void Send(string message)
    {
        foreach (GameObject gameObject in scene)
            gameObject.SendMessage(message);
    }

    /// <summary>The window closes: OnApplicationQuit goes to every object, once.</summary>
    public void Close()
    {
        if (closed)
            return;
        closed = true;
        Send("OnApplicationQuit");
    }

    public void Dispose()
    {
        Close();
        // Destroy removes each object from the stub's static GameObject.all. Without that, objects
        // of an earlier Player would stay findable and, being named alike, be found first.
        foreach (GameObject gameObject in scene)
            UnityEngine.Object.Destroy(gameObject);
    }
}
