/*
 * Central state for the launcher: it holds every user setting, the text styles, the localized
 * strings and the shared button sprites, which other scripts reach through
 * GameObject.Find("OverMind"). Awake fills in defaults, builds the styles, loads sprites and lists
 * the music files. LanguageUpdate later replaces the strings from the language data held by the
 * Startup component on the same object. Each frame, OnGUI draws the version labels and, while the
 * settings panel is open, the resolution fields, snapping the typed size through ResolutionCheck.
 * On quit, Startup is asked to save settings and mod data.
 */
using System.Collections.Generic;
using UnityEngine;

public class OverMind : MonoBehaviour
{
    /// <summary>
    /// Loaded from the main_button resource; skin scripts read three consecutive slots per skin
    /// from it.
    /// </summary>
    public UnityEngine.Object[] ButtonSprites;
    public string LanguageSetting { get; set; }
    public string SkinSetting { get; set; }
    public bool ExitAfterStart { get; set; }
    public bool SkipLaunchAndIntro { get; set; }
    public bool CustomResolution { get; set; }
    public int ResWidth { get; set; }
    public int ResHeight { get; set; }
    public bool LaunchInWindow { get; set; }
    public bool WindowBorder { get; set; }
    public bool RandomMusic { get; set; }
    public string MusicLastSelected { get; set; }
    /// <summary>
    /// Holds only file names, without folder or extension, once Awake has run.
    /// </summary>
    public string[] listOfMusicFiles;
    public bool NewWeaponsEnabled { get; set; }
    public string LauncherVersion { get; set; }
    public string ModVersion { get; set; }
    public List<string> listOfMissionTexts;
    public GUIStyle MainTextStyle { get; set; }
    public GUIStyle SettingsTextStyle { get; set; }
    public GUIStyle VersionTextStyle { get; set; }
    public string[] MainTextString { get; set; }
    public string[] SettingsTextString { get; set; }
    public string[] OtherTextString { get; set; }

    private void Awake()
    {
        LanguageSetting = "ENG";
        // "tb" is the starting skin; other scripts switch on this code, for instance hiding the
        // right bar under it.
        SkinSetting = "tb";
        ExitAfterStart = true;
        SkipLaunchAndIntro = false;
        CustomResolution = false;
        ResWidth = 1024;
        ResHeight = 768;
        LaunchInWindow = false;
        WindowBorder = false;
        RandomMusic = true;
        MusicLastSelected = "None";
        NewWeaponsEnabled = false;
        LauncherVersion = "2.0";
        ModVersion = "0.0.0";

        MainTextStyle = new GUIStyle();
        MainTextStyle.alignment = TextAnchor.MiddleCenter;
        MainTextStyle.font = (Font)Resources.Load("ARIALUNI");
        MainTextStyle.fontSize = 14;
        MainTextStyle.normal.textColor = Color.white;

        // Starts as a copy of MainTextStyle, sharing its font and white colour, then narrows to
        // smaller, left-aligned, wrapping text; later colour changes must be applied to each style
        // separately.
        SettingsTextStyle = new GUIStyle(MainTextStyle);
        SettingsTextStyle.fontSize = 11;
        SettingsTextStyle.alignment = TextAnchor.MiddleLeft;
        SettingsTextStyle.wordWrap = true;

        VersionTextStyle = new GUIStyle();
        VersionTextStyle.font = (Font)Resources.Load("ARIALUNI");
        VersionTextStyle.alignment = TextAnchor.UpperLeft;
        VersionTextStyle.fontSize = 13;
        VersionTextStyle.normal.textColor = Color.white;

        // LanguageUpdate refills these slots in this order and other scripts index them by
        // position, so the three arrays must keep these positions.
        MainTextString = new string[3] { "Start", "Settings", "Exit" };
        SettingsTextString = new string[9] { "Exit after Start", "Skip intro", "Launch in window",
                "Custom Resolution", "Show Borders", "Title music", "Random choice of title music", "Play selected", "Apply new weapons" };
        OtherTextString = new string[7] { "English", "Mod version:", "Mod is up to date", "Connection failed", "Download update", "Update complete", "Downloading" };

        ButtonSprites = Resources.LoadAll("main_button");

        string dataPath = Application.dataPath;
        // The mod folder path is built from Application.dataPath with its last 14 characters
        // removed, and the folder is listed only when it exists.
        if (System.IO.Directory.Exists(dataPath.Remove(dataPath.Length - 14) + "mods/Throwback/Sound/Hudba/"))
        {
            // Only .wav files are listed; the loop below strips each path down to the bare name,
            // so ".../Theme.wav" becomes "Theme".
            listOfMusicFiles = System.IO.Directory.GetFiles(dataPath.Remove(dataPath.Length - 14) + "mods/Throwback/Sound/Hudba/", "*.wav");
        }
        for (int i = 0; i < listOfMusicFiles.Length; ++i)
            listOfMusicFiles[i] = System.IO.Path.GetFileNameWithoutExtension(listOfMusicFiles[i]);

        listOfMissionTexts = new List<string>();
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(295, 382, 70, 22), LauncherVersion, MainTextStyle);
        // The mod version labels are hidden while the language menu is open.
        if (!GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().langMenuOpened)
        {
            GUI.Label(new Rect(5, 310, 70, 14), OtherTextString[1], VersionTextStyle);
            GUI.Label(new Rect(5, 326, 70, 14), ModVersion, VersionTextStyle);
        }
        if (GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SettingsOn && !GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().musicMenuOpened)
        {
            int parsedValue;
            GUI.SetNextControlName("WidthOfResField");
            // The field allows four characters. Text that does not parse, such as an empty field
            // or "12a", leaves ResWidth unchanged, and the next frame redraws the stored number.
            if (int.TryParse(GUI.TextField(new Rect(244, 182, 40, 15), ResWidth.ToString(), 4, SettingsTextStyle), out parsedValue))
                ResWidth = parsedValue;
            GUI.SetNextControlName("HeightOfResField");
            if (int.TryParse(GUI.TextField(new Rect(310, 182, 40, 15), ResHeight.ToString(), 4, SettingsTextStyle), out parsedValue))
                ResHeight = parsedValue;
            // Snapping waits until neither field has focus, so a partly typed width like "1" is
            // not forced to 800 while it is being edited.
            if (GUI.GetNameOfFocusedControl() != "WidthOfResField" && GUI.GetNameOfFocusedControl() != "HeightOfResField")
                ResolutionCheck();
        }
    }

    public void LanguageUpdate()
    {
        // LanguageSetting names the section read from the Startup component's language data; call
        // this after changing it so all three arrays are refilled in place.
        IniReaderWriter langIni = GetComponent<Startup>().languageProcessingUnit;
        MainTextString[0] = langIni.GetKeyValue(LanguageSetting, "str_PlayGame");
        MainTextString[1] = langIni.GetKeyValue(LanguageSetting, "str_Settings");
        MainTextString[2] = langIni.GetKeyValue(LanguageSetting, "str_Exit");
        SettingsTextString[0] = langIni.GetKeyValue(LanguageSetting, "str_EndAfterStart");
        SettingsTextString[1] = langIni.GetKeyValue(LanguageSetting, "str_SkipIntro");
        SettingsTextString[2] = langIni.GetKeyValue(LanguageSetting, "str_Windowed");
        SettingsTextString[3] = langIni.GetKeyValue(LanguageSetting, "str_CustomResolution");
        SettingsTextString[4] = langIni.GetKeyValue(LanguageSetting, "str_ShowBorder");
        SettingsTextString[5] = langIni.GetKeyValue(LanguageSetting, "str_TitleMusic");
        SettingsTextString[6] = langIni.GetKeyValue(LanguageSetting, "str_RandomMusic");
        SettingsTextString[7] = langIni.GetKeyValue(LanguageSetting, "str_PlayMusic");
        SettingsTextString[8] = langIni.GetKeyValue(LanguageSetting, "str_NewWeapons");
        OtherTextString[0] = langIni.GetKeyValue(LanguageSetting, "str_Language");
        OtherTextString[1] = langIni.GetKeyValue(LanguageSetting, "str_Version");
        OtherTextString[2] = langIni.GetKeyValue(LanguageSetting, "str_VersionActual");
        OtherTextString[3] = langIni.GetKeyValue(LanguageSetting, "str_ConnectFail");
        OtherTextString[4] = langIni.GetKeyValue(LanguageSetting, "str_DownloadStart");
        OtherTextString[5] = langIni.GetKeyValue(LanguageSetting, "str_DownloadFinish");
        OtherTextString[6] = langIni.GetKeyValue(LanguageSetting, "str_DownloadProgress");
    }

    private void OnApplicationQuit()
    {
        // Settings are saved before mod data, both through the Startup component on this object.
        GetComponent<Startup>().SettingsSave();
        GetComponent<Startup>().ModSave();
    }

    public void ResolutionCheck()
    {
        // In windowed mode only widths up to 1024 are rounded, to 800 or 1024, and the height and
        // any larger width are left alone: 900 becomes 1024, and 1500 stays 1500.
        if (LaunchInWindow)
        {
            if (ResWidth <= 800) ResWidth = 800;
            else if (ResWidth <= 1024) ResWidth = 1024;
        }
        else
        {
            // Outside windowed mode the width rounds up to the next listed size and the height is
            // set to match: 1300 becomes 1360 by 1024, and anything over 1680 becomes 1920 by
            // 1080.
            if (ResWidth <= 800)
            {
                ResWidth = 800;
                ResHeight = 600;
            }
            else if (ResWidth <= 1024)
            {
                ResWidth = 1024;
                ResHeight = 768;
            }
            else if (ResWidth <= 1152)
            {
                ResWidth = 1152;
                ResHeight = 864;
            }
            else if (ResWidth <= 1280)
            {
                ResWidth = 1280;
                // At width 1280 the height picks among three sizes: 900 rounds up to 960, and 1000
                // rounds up to 1024.
                if (ResHeight <= 800) ResHeight = 800;
                else if (ResHeight <= 960) ResHeight = 960;
                else ResHeight = 1024;
            }
            else if (ResWidth <= 1360)
            {
                ResWidth = 1360;
                ResHeight = 1024;
            }
            else if (ResWidth <= 1366)
            {
                ResWidth = 1366;
                ResHeight = 768;
            }
            else if (ResWidth <= 1440)
            {
                ResWidth = 1440;
                ResHeight = 900;
            }
            else if (ResWidth <= 1600)
            {
                ResWidth = 1600;
                if (ResHeight <= 900) ResHeight = 900;
                else ResHeight = 1200;
            }
            else if (ResWidth <= 1680)
            {
                ResWidth = 1680;
                ResHeight = 1050;
            }
            else
            {
                ResWidth = 1920;
                ResHeight = 1080;
            }
        }
    }
}
