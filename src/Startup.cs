/*
 * Loads, creates and saves the launcher's settings and the mod's info through IniReaderWriter, and
 * on Start brings every launcher widget into line with them. Start runs in order: it reads
 * TB_Launcher_Config.ini into OverMind or writes a new file from OverMind's current values, reads
 * the language list and adds the English texts, updates the interface texts, reads
 * mods/Throwback.ini, sets text colours for the skin, refreshes sprites and buttons and deletes an
 * updater file named after the mod version. A failure in any guarded read logs the exception and
 * leaves Start early, skipping everything after it. iniprocessingunit is reused for both files, so
 * each method flushes it before loading other data.
 */
using System.IO;
using UnityEngine;

public class Startup : MonoBehaviour 
{
    /// <summary>
    /// Shared in turn by the launcher config and mods/Throwback.ini; its content belongs to
    /// whichever file was loaded last, which is why FlushIniData comes before each switch.
    /// </summary>
    public IniReaderWriter iniprocessingunit;
    /// <summary>
    /// Holds one section per language; Start uses its section count as the language range for the
    /// language arrows.
    /// </summary>
    public IniReaderWriter languageProcessingUnit;

    /// <summary>
    /// Both readers are created in Awake, so they exist before Start runs and before a play-button
    /// click reaches ModSave.
    /// </summary>
    void Awake()
    {
        iniprocessingunit = new IniReaderWriter();
        //ini pro výběr aktivních jazyků
        languageProcessingUnit = new IniReaderWriter();  
    }

    void Start()
    {

        //launcher inicializace: volba jazyka, skin, atd.
        //zjištění, zda existuje konfigurační soubor
        if (File.Exists("TB_Launcher_Config.ini"))
        {
            try
            {
                //vyčte změny konfigurace
                iniprocessingunit.ReadIniFile("TB_Launcher_Config.ini");
                GameObject nObj = GameObject.Find("OverMind");
                OverMind nScr = nObj.GetComponent<OverMind>();
                //vlastní nastavení
                nScr.LanguageSetting = iniprocessingunit.GetKeyValue("Launcher", "Language");
                nScr.SkinSetting = iniprocessingunit.GetKeyValue("Launcher", "Skin");
                // Convert.ToBoolean accepts "True" and "False" in any letter case, which matches
                // what bool.ToString writes in the else branch and in SettingsSave; any other text
                // throws FormatException and ends Start in the catch.
                nScr.ExitAfterStart = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Exit_OnStart"));
                nScr.SkipLaunchAndIntro = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Skip"));
                nScr.CustomResolution = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Custom_Res"));
                // Width and Height must be whole decimal numbers; an empty or non-numeric value
                // throws and is handled in the same way.
                nScr.ResWidth = System.Convert.ToInt32(iniprocessingunit.GetKeyValue("Launcher", "Width"));
                nScr.ResHeight = System.Convert.ToInt32(iniprocessingunit.GetKeyValue("Launcher", "Height"));
                nScr.LaunchInWindow = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Window"));
                nScr.WindowBorder = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Border"));
                nScr.RandomMusic = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "Music_Random"));
            }
            catch(System.Exception exc)
            {
                Debug.LogException(exc, this);
                // Returning here skips the language setup, the mod info and all widget refreshes
                // below, so the launcher keeps whatever state the scene started with.
                return;
            }
        }
        else
        {
            //jinak se vtvoří nová konfigurace
            try
            {
                GameObject nObj = GameObject.Find("OverMind");
                OverMind nScr = nObj.GetComponent<OverMind>();
                // With no config file the values already in OverMind are written out, so the next
                // launch takes the read branch above.
                iniprocessingunit.AddNewSection("Launcher");
                iniprocessingunit.AddNewKey("Launcher", "Language", nScr.LanguageSetting);
                iniprocessingunit.AddNewKey("Launcher", "Skin", nScr.SkinSetting);
                iniprocessingunit.AddNewKey("Launcher", "Exit_OnStart", nScr.ExitAfterStart.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Skip", nScr.SkipLaunchAndIntro.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Custom_Res", nScr.CustomResolution.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Width", nScr.ResWidth.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Height", nScr.ResHeight.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Window", nScr.LaunchInWindow.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Border", nScr.WindowBorder.ToString());
                iniprocessingunit.AddNewKey("Launcher", "Music_Random", nScr.RandomMusic.ToString());
                iniprocessingunit.RewriteIniFile("TB_Launcher_Config.ini");
            }
            catch (System.Exception exc)
            {
                Debug.LogException(exc, this);
                return;
            }
        }

        //vyhledání možných jazyků
        if (File.Exists("TB_Launcher_Lng.ini"))
        {
            // An unreadable language file stops Start just as an unreadable config file does.
            try
            {
                //zjištění aktivních jazyků
                languageProcessingUnit.ReadIniFile("TB_Launcher_Lng.ini");
            }
            catch (System.Exception exc)
            {
                Debug.LogException(exc, this);
                return;
            }
        }

        //angličtina je povinný zdroj
        languageProcessingUnit.AddNewSection("ENG");
        // English is added after the file is read, so it exists even when TB_Launcher_Lng.ini is
        // missing and counts among the sections used for the arrows below.
        languageProcessingUnit.AddNewKey("ENG", "str_Language", "English");
        languageProcessingUnit.AddNewKey("ENG", "str_PlayGame", "Play");
        languageProcessingUnit.AddNewKey("ENG", "str_Settings", "Settings");
        languageProcessingUnit.AddNewKey("ENG", "str_Exit", "Exit");
        languageProcessingUnit.AddNewKey("ENG", "str_Version", "Mod version:");
        languageProcessingUnit.AddNewKey("ENG", "str_EndAfterStart", "Exit after start");
        languageProcessingUnit.AddNewKey("ENG", "str_Windowed", "Launch in window");
        languageProcessingUnit.AddNewKey("ENG", "str_SkipIntro", "Skip Intro");
        languageProcessingUnit.AddNewKey("ENG", "str_CustomResolution", "Custom Resolution");
        languageProcessingUnit.AddNewKey("ENG", "str_RandomMusic", "Random choice of Title music");
        languageProcessingUnit.AddNewKey("ENG", "str_ShowBorder", "Show window borders");
        languageProcessingUnit.AddNewKey("ENG", "str_PlayMusic", "Play selected:");
        languageProcessingUnit.AddNewKey("ENG", "str_TitleMusic", "Title music");
        languageProcessingUnit.AddNewKey("ENG", "str_NewWeapons", "New weapons");
        languageProcessingUnit.AddNewKey("ENG", "str_VersionActual", "Mod is up to date");
        languageProcessingUnit.AddNewKey("ENG", "str_ConnectFail", "Connection failed");
        languageProcessingUnit.AddNewKey("ENG", "str_DownloadStart", "Download update");
        languageProcessingUnit.AddNewKey("ENG", "str_DownloadFinish", "Downloaded");
        languageProcessingUnit.AddNewKey("ENG", "str_DownloadProgress", "Downloading");
        

        //aktualizace textů
        gameObject.GetComponent<OverMind>().LanguageUpdate();

        // Clears the launcher config data so that mods/Throwback.ini is read into an empty reader.
        iniprocessingunit.FlushIniData();
        //zjištění informací o modifikaci
        //základní info o modu
        if(File.Exists("mods/Throwback.ini"))
        {
            try
            {
                iniprocessingunit.ReadIniFile("mods/Throwback.ini");
                GameObject nObj = GameObject.Find("OverMind");
                OverMind nScr = nObj.GetComponent<OverMind>();
                nScr.MusicLastSelected = iniprocessingunit.GetKeyValue("Main", "Mod_Music");
                nScr.ModVersion = iniprocessingunit.GetKeyValue("Main", "Mod_Ver");
                // New_Weapons is read from the Launcher section of the mod file, not from the
                // launcher config.
                nScr.NewWeaponsEnabled = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "New_Weapons"));
                // Keys are expected as Mission1 to MissionN, N being the key count, so three keys
                // give Mission1, Mission2 and Mission3. The list is appended to here, not cleared;
                // RefreshThrowbackInfo clears it before rereading.
                for (int i = 1; i <= iniprocessingunit.GetNumberOfKeysInSection("Mission_Languages"); i++)
                {
                    nScr.listOfMissionTexts.Add(iniprocessingunit.GetKeyValue("Mission_Languages", "Mission"+i.ToString()));
                }  
            }
            catch (System.Exception exc)
            {
                Debug.LogException(exc, this);
                return;
            }
        }

        //nastavení barev textu
        switch (gameObject.GetComponent<OverMind>().SkinSetting)
        {
            // Both text styles get one colour per skin; an unknown skin code leaves the colours
            // the styles already have.
            case "tb":
                gameObject.GetComponent<OverMind>().MainTextStyle.normal.textColor = Color.white;
                gameObject.GetComponent<OverMind>().SettingsTextStyle.normal.textColor = Color.white;
                break;
            case "am":
                gameObject.GetComponent<OverMind>().MainTextStyle.normal.textColor = new Color(0.32f, 0.68f, 0.52f, 1.0f);
                gameObject.GetComponent<OverMind>().SettingsTextStyle.normal.textColor = new Color(0.32f, 0.68f, 0.52f, 1.0f);
                break;
            case "ru":
                gameObject.GetComponent<OverMind>().MainTextStyle.normal.textColor = new Color(0.22f, 0.66f, 0.35f, 1.0f);
                gameObject.GetComponent<OverMind>().SettingsTextStyle.normal.textColor = new Color(0.22f, 0.66f, 0.35f, 1.0f);
                break;
            case "ow":
                gameObject.GetComponent<OverMind>().MainTextStyle.normal.textColor = Color.black;
                gameObject.GetComponent<OverMind>().SettingsTextStyle.normal.textColor = Color.black;
                break;
            case "ar":
                gameObject.GetComponent<OverMind>().MainTextStyle.normal.textColor = new Color(1.0f, 0.98f, 0.62f, 1.0f);
                gameObject.GetComponent<OverMind>().SettingsTextStyle.normal.textColor = new Color(1.0f, 0.98f, 0.62f, 1.0f);
                break;
        }
        
        //aktualizace grafiky
        GameObject[] LangMenuA = GameObject.FindGameObjectsWithTag("LangMenu");
        foreach (GameObject nObj in LangMenuA)
        {
            nObj.GetComponent<LanguagePopupMenuScript>().SpriteUpdate();
        }
        GameObject[] LangArrowA = GameObject.FindGameObjectsWithTag("LangArrow");
        foreach (GameObject nObj in LangArrowA)
        {
            // An arrow whose border is still 5 gets the number of language sections instead, so
            // its range follows TB_Launcher_Lng.ini plus English; any other value is kept.
            if(nObj.GetComponent<LanguageArrowScript>().border == 5)
            {
                nObj.GetComponent<LanguageArrowScript>().border = languageProcessingUnit.GetNumberOfSections();
            }
            nObj.GetComponent<LanguageArrowScript>().SpriteUpdate();
        }

        GameObject[] MusicMenuA = GameObject.FindGameObjectsWithTag("MusMenu");
        foreach (GameObject nObj in MusicMenuA)
        {
            nObj.GetComponent<MusicPopupMenuScript>().SpriteUpdate();
        }
        GameObject[] MusicArrowA = GameObject.FindGameObjectsWithTag("MusArrow");
        foreach (GameObject nObj in MusicArrowA)
        {
            // The same replacement as for the language arrows, using the number of music files as
            // the range.
            if (nObj.GetComponent<MusicArrowScript>().border == 5)
            {
                nObj.GetComponent<MusicArrowScript>().border = GameObject.Find("OverMind").GetComponent<OverMind>().listOfMusicFiles.Length;
            }
            nObj.GetComponent<MusicArrowScript>().SpriteUpdate();
        }

        //zajištění výběru renderovaného tlačítka u nových zbraní
        bool newWeaponsIsSwitchedOn = false;
        // NewWeaponsSwitch is called once here and once more after the updater deletion, both only
        // when NewWeaponsEnabled was true at this point; the local flag ties the second call to
        // the first.
        if (GameObject.Find("OverMind").GetComponent<OverMind>().NewWeaponsEnabled)
        {
            GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().NewWeaponsSwitch();
            newWeaponsIsSwitchedOn = true;
        }
        //odstranění starého updateru
        string[] versionSeparator = new[] { "." };
        // RemoveEmptyEntries drops empty pieces, so "1..2." splits into just "1" and "2".
        string[] versionParts = GameObject.Find("OverMind").GetComponent<OverMind>().ModVersion.Split(versionSeparator, System.StringSplitOptions.RemoveEmptyEntries);
        // A version with fewer than three parts is padded with zeros. For example, "1.2" becomes
        // parts 1, 2 and 0, and the file deleted is "TB_Update120.exe". Parts past the third are
        // left out.
        string[] paddedVersion = new[] { "0", "0", "0" };
        for (int i = 0; i < versionParts.Length && i < paddedVersion.Length; i++)
        {
            paddedVersion[i] = versionParts[i];
        }
        // Deleting a file that is not there raises no error, so this runs harmlessly on every
        // start.
        File.Delete("TB_Update" + paddedVersion[0] + paddedVersion[1] + paddedVersion[2] + ".exe");

        if(newWeaponsIsSwitchedOn)
        {
            GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().NewWeaponsSwitch();
        }
        //aktualizace grafiky ostatních objektů
        GameObject.Find("spr_Download").GetComponent<DownloadScript>().ModVersionCheck();
        // Each widget redraws for the skin and language now held in OverMind, so these calls have
        // to follow all the loading above.
        GameObject.Find("spr_LanguageMenu").GetComponent<LanguageMenuScript>().SpriteUpdate();
        GameObject.Find("spr_BottomBar").GetComponent<BottomBarScript>().SpriteUpdate();
        GameObject.Find("spr_RightBar").GetComponent<RightBarScript>().SpriteUpdate();
        GameObject.Find("spr_ExitButton").GetComponent<ExitButton>().SpriteUpdate();
        GameObject.Find("spr_SettingsButton").GetComponent<SettingsButtonScript>().SpriteUpdate();
        GameObject.Find("spr_StartButton").GetComponent<StartButtonScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField1").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        GameObject.Find("fab_ResolutionTextField2").GetComponent<ResolutionTextFieldScript>().SpriteUpdate();
        GameObject.Find("spr_Help").GetComponent<HelpScript>().SpriteUpdate();
        GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().SpriteUpdate();
        GameObject.Find("spr_MusicStop").GetComponent<MusicStopScript>().SpriteUpdate();
        GameObject.Find("spr_MusicVolumeUp").GetComponent<MusicVolumeUpScript>().SpriteUpdate();
        GameObject.Find("spr_MusicVolumeDown").GetComponent<MusicVolumeDownScript>().SpriteUpdate();
        // The check boxes and music controls are enabled only after every sprite refresh has run.
        GameObject.Find("spr_ExitAfterStartCheck").GetComponent<ExitAfterStartScript>().ButtonEnable();
        GameObject.Find("spr_SkipIntroCheck").GetComponent<SkipIntroScript>().ButtonEnable();
        GameObject.Find("spr_LaunchInWindowCheck").GetComponent<LaunchInWindowScript>().ButtonEnable();
        GameObject.Find("spr_CustomResolutionCheck").GetComponent<CustomResolutionScript>().ButtonEnable();
        GameObject.Find("spr_ShowBordersCheck").GetComponent<ShowBordersScript>().ButtonEnable();
        GameObject.Find("spr_RandomMusicCheck").GetComponent<RandomMusicScript>().ButtonEnable();
        GameObject.Find("spr_NewWeaponsCheck").GetComponent<NewWeaponsScript>().ButtonEnable();
        GameObject.Find("spr_MusicPlay").GetComponent<MusicPlayScript>().ButtonEnable();
        GameObject.Find("spr_MusicStop").GetComponent<MusicStopScript>().ButtonEnable();
        GameObject.Find("spr_MusicVolumeUp").GetComponent<MusicVolumeUpScript>().ButtonEnable();
        GameObject.Find("spr_MusicVolumeDown").GetComponent<MusicVolumeDownScript>().ButtonEnable();
        GameObject.Find("spr_MusicMenu").GetComponent<MusicMenuScript>().ButtonEnable();
        GameObject.Find("spr_MusicLine").GetComponent<MusicLineScript>().ButtonEnable();
    }

    /// <summary>
    /// Writes the Launcher section from OverMind to TB_Launcher_Config.ini, replacing its content.
    /// It flushes first so that the mod file data loaded at the end of Start is not written into
    /// the config. Failures are only logged, so the caller cannot tell whether the save worked.
    /// </summary>
    public void SettingsSave()
    {
        //uložení nastavení
        try
        {
            GameObject nObj = GameObject.Find("OverMind");
            OverMind nScr = nObj.GetComponent<OverMind>();
            iniprocessingunit.FlushIniData();
            iniprocessingunit.AddNewSection("Launcher");
            iniprocessingunit.AddNewKey("Launcher", "Language", nScr.LanguageSetting);
            iniprocessingunit.AddNewKey("Launcher", "Skin", nScr.SkinSetting);
            iniprocessingunit.AddNewKey("Launcher", "Exit_OnStart", nScr.ExitAfterStart.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Skip", nScr.SkipLaunchAndIntro.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Custom_Res", nScr.CustomResolution.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Width", nScr.ResWidth.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Height", nScr.ResHeight.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Window", nScr.LaunchInWindow.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Border", nScr.WindowBorder.ToString());
            iniprocessingunit.AddNewKey("Launcher", "Music_Random", nScr.RandomMusic.ToString());
            iniprocessingunit.RewriteIniFile("TB_Launcher_Config.ini");
        }
        catch (System.Exception exc)
        {
            Debug.LogException(exc, this);
        }
    }

    /// <summary>
    /// Loads mods/Throwback.ini, changes three keys and writes it back, so the file's other
    /// sections and keys are kept as read. StartButtonScript calls it before launching the game;
    /// errors are only logged, and the launch goes on.
    /// </summary>
    public void ModSave()
    {
        //uloží nastavení do informačního databázového souboru modu
        try
        {
            GameObject nObj = GameObject.Find("OverMind");
            OverMind nScr = nObj.GetComponent<OverMind>();
            iniprocessingunit.FlushIniData();
            iniprocessingunit.ReadIniFile("mods/Throwback.ini");
            iniprocessingunit.ChangeKeyValue("Main", "Mod_Music", nScr.MusicLastSelected);
            iniprocessingunit.ChangeKeyValue("Main", "Mod_Ver", nScr.ModVersion);
            iniprocessingunit.ChangeKeyValue("Launcher", "New_Weapons", nScr.NewWeaponsEnabled.ToString());
            iniprocessingunit.RewriteIniFile("mods/Throwback.ini");
        }
        catch (System.Exception exc)
        {
            Debug.LogException(exc, this);
        }
    }

    /// <summary>
    /// Reloads the mod info after it changes, for example after an update. The mission list is
    /// read anew.
    /// </summary>
    public void RefreshThrowbackInfo()
    {
        GameObject nObj = GameObject.Find("OverMind");
        OverMind nScr = nObj.GetComponent<OverMind>();
        // Flushed before the try, so the reread always starts from an empty reader.
        iniprocessingunit.FlushIniData();
        try
        {
            iniprocessingunit.ReadIniFile("mods/Throwback.ini");
            nScr.MusicLastSelected = iniprocessingunit.GetKeyValue("Main", "Mod_Music");
            nScr.ModVersion = iniprocessingunit.GetKeyValue("Main", "Mod_Ver");
            nScr.NewWeaponsEnabled = System.Convert.ToBoolean(iniprocessingunit.GetKeyValue("Launcher", "New_Weapons"));
            // Cleared first, unlike in Start, so calling this again replaces the mission list
            // instead of adding duplicates.
            nScr.listOfMissionTexts.Clear();
            for (int i = 1; i <= iniprocessingunit.GetNumberOfKeysInSection("Mission_Languages"); i++)
            {
                nScr.listOfMissionTexts.Add(iniprocessingunit.GetKeyValue("Mission_Languages", "Mission" + i.ToString()));
            }
        }
        catch (System.Exception exc)
        {
            // If the read fails part way, OverMind keeps the values set before the failure, and
            // the mission list may be empty or incomplete.
            Debug.LogException(exc, this);
        }
    }
}
