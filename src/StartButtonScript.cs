/*
 * Drives the launcher's play button: it swaps the button sprite on hover, press and release
 * according to OverMind.SkinSetting, draws its label, and on release prepares the mod files and
 * starts the game. The release handler runs in a fixed order: it refuses while DownloadScript
 * reports progress, copies localized mission texts into place, copies or removes the panel images
 * for the chosen resolution, optionally picks a random title track, builds the command line, saves
 * the mod settings through Startup.ModSave, launches OwarFull.exe and may quit the launcher. Every
 * setting and sprite comes from the OverMind component cached in Awake, which all the handlers
 * share.
 */
using System.IO;
using System.Diagnostics;
using UnityEngine;

public class StartButtonScript : MonoBehaviour 
{
    /// <summary>
    /// Cached in Awake from the scene object named OverMind; every other method reads settings and
    /// sprites through it, so the launcher scene needs that object with an OverMind component
    /// before these handlers can work.
    /// </summary>
    private OverMind overMindScript;

    void Awake()
    {
        GameObject nObj = GameObject.Find("OverMind");
        overMindScript = nObj.GetComponent<OverMind>();
    }

    void OnGUI()
    {
       
        // Redrawn on every GUI event: the first entry of MainTextString is the button label, drawn
        // in a fixed 175 by 24 rectangle with the shared MainTextStyle, so the skin colour that
        // Startup sets on that style applies here too.
        GUI.Label(new Rect(186, 21, 175, 24), overMindScript.MainTextString[0], overMindScript.MainTextStyle);
    }

	/// <summary>
	/// Shows the resting sprite for the current skin. The indices follow one pattern across the
	/// three sprite methods, with skins in the order tb, am, ru, ow, ar at position k: resting at 1
	/// + 3k, hover at 2 + 3k, pressed at 3 + 3k. For "ru", k is 2, giving 7, 8 and 9. A skin code
	/// outside the five cases leaves the sprite as it is.
	/// </summary>
	public void SpriteUpdate()
	{
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                // The as cast yields null when the element is not a Sprite, which would leave the
                // renderer with no sprite at all.
                renderer.sprite = overMindScript.ButtonSprites[1] as Sprite;
                break;
            case "am":
                renderer.sprite = overMindScript.ButtonSprites[4] as Sprite;
                break;
            case "ru":
                renderer.sprite = overMindScript.ButtonSprites[7] as Sprite;
                break;
            case "ow":
                renderer.sprite = overMindScript.ButtonSprites[10] as Sprite;
                break;
            case "ar":
                renderer.sprite = overMindScript.ButtonSprites[13] as Sprite;
                break;
        }
	}

	/// <summary>
	/// Hover state: the same skin switch as SpriteUpdate, one index higher, so "tb" moves from
	/// index 1 to 2 and "ow" from 10 to 11.
	/// </summary>
	void OnMouseEnter()
	{
		SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                renderer.sprite = overMindScript.ButtonSprites[2] as Sprite;
                break;
            case "am":
                renderer.sprite = overMindScript.ButtonSprites[5] as Sprite;
                break;
            case "ru":
                renderer.sprite = overMindScript.ButtonSprites[8] as Sprite;
                break;
            case "ow":
                renderer.sprite = overMindScript.ButtonSprites[11] as Sprite;
                break;
            case "ar":
                renderer.sprite = overMindScript.ButtonSprites[14] as Sprite;
                break;
        }
	}

	/// <summary>
	/// Leaving the button restores the resting sprite, undoing either the hover or the pressed
	/// sprite.
	/// </summary>
	void OnMouseExit()
	{
        SpriteUpdate();
	}

	/// <summary>
	/// Pressed state: two indices above the resting sprite, so "ar" uses 15 instead of 13. The
	/// resting sprite comes back in OnMouseUp or OnMouseExit.
	/// </summary>
	void OnMouseDown()
	{
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        switch (overMindScript.SkinSetting)
        {
            case "tb":
                renderer.sprite = overMindScript.ButtonSprites[3] as Sprite;
                break;
            case "am":
                renderer.sprite = overMindScript.ButtonSprites[6] as Sprite;
                break;
            case "ru":
                renderer.sprite = overMindScript.ButtonSprites[9] as Sprite;
                break;
            case "ow":
                renderer.sprite = overMindScript.ButtonSprites[12] as Sprite;
                break;
            case "ar":
                renderer.sprite = overMindScript.ButtonSprites[15] as Sprite;
                break;
        }
	}

	/// <summary>
	/// Every path below is relative, so the copies, deletions and the game launch all resolve
	/// against the launcher process's current directory.
	/// </summary>
	void OnMouseUp()
	{
        //pokud se stahuje aktualizace, tlačítko nefunguje
        if(GameObject.Find("spr_Download").GetComponent<DownloadScript>().downloadProgressPercent != 0)
        {
            // Nothing has been changed yet at this point, so leaving here keeps every mission text
            // and panel image as it was.
            return;
        }

        //přeposkládání textů misí
        string missionLanguage;
        //pro češtinu
        if (overMindScript.LanguageSetting == "SVK")
        {
            // Slovak uses the Czech mission texts; the launch arguments below map SVK to #CZE in
            // the same way.
            missionLanguage = "CZE";
        }
        else
        {
            // Any other code, ENG included, is used as given; the loop decides per mission whether
            // a folder exists for it.
            missionLanguage = overMindScript.LanguageSetting;
        }
        
        // Each entry is a mission folder name read from the Mission_Languages section of
        // mods/Throwback.ini. Its texts.txt is overwritten in place, so the language of the last
        // launch stays there until the next one.
        for(int q = 0; q < overMindScript.listOfMissionTexts.Count; q++)
        {
            //pokud je struktura složek správná a existuje požadovaný jazykový zdroj, kopíruje se do misí
            if(missionLanguage != "ENG" && File.Exists("mods/Throwback/Missions/_Multiplayer/" + overMindScript.listOfMissionTexts[q] + "/#" + missionLanguage + "/texts.txt"))
            {
                // Copies from the language folder with the # prefix; for language "GER" and
                // mission folder "M1" the source is .../M1/#GER/texts.txt, and the true flag
                // replaces the existing texts.txt.
                File.Copy(
                "mods/Throwback/Missions/_Multiplayer/" + overMindScript.listOfMissionTexts[q] + "/#" + missionLanguage + "/texts.txt",
                "mods/Throwback/Missions/_Multiplayer/" + overMindScript.listOfMissionTexts[q] + "/texts.txt", 
                true);
            }
            //v opačném případě se kopíruje anglický zdroj
            else
            {
                // Used for ENG and for any language without its own file. The English source sits
                // in a folder named ENG without the # prefix; if it is missing, File.Copy throws
                // and, as nothing catches it here, the rest of the launch does not run.
                File.Copy(
                    "mods/Throwback/Missions/_Multiplayer/" + overMindScript.listOfMissionTexts[q] + "/ENG/texts.txt",
                    "mods/Throwback/Missions/_Multiplayer/" + overMindScript.listOfMissionTexts[q] + "/texts.txt",
                    true);
            }
        }

        //rozlišení obrázků panelu
        string[] fractionName = { "Amer", "Arab", "Rus" };
        // The tiers pick the source folder by lower bound: widths below 1280 remove the overrides,
        // otherwise the largest of 1280, 1360, 1366, 1440, 1600, 1680 and 1920 that does not
        // exceed ResWidth is used. For example ResWidth 1400 fails < 1366 but passes < 1440, so
        // the 1366 images are copied.
        if(overMindScript.CustomResolution)
        {
            if(overMindScript.ResWidth < 1280)
            {
                for(int a = 0; a < fractionName.Length; a++)
                {
                    // File.Delete raises no error when the file is already gone, so repeating this
                    // on later launches at a low width is fine; a missing directory would still
                    // throw.
                    File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/1024FacePanel.tga");
                    File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/FacePanel.tga");
                    File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/Panel1.tga");
                    File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/toolbar.tga");
                }
            }
            else if(overMindScript.ResWidth < 1360)
            {
                for (int b = 0; b < fractionName.Length; b++)
                {
                    // Every tier writes the same four images for each of the three factions into
                    // that faction's 1024/GameScreen folder, overwriting whatever an earlier
                    // launch put there.
                    File.Copy("mods/Throwback/Interface/" + fractionName[b] + "/1280/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[b] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[b] + "/1280/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[b] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[b] + "/1280/Panel1.tga", "mods/Throwback/Interface/" + fractionName[b] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[b] + "/1280/toolbar.tga", "mods/Throwback/Interface/" + fractionName[b] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else if (overMindScript.ResWidth < 1366)
            {
                for (int c = 0; c < fractionName.Length; c++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[c] + "/1360/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[c] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[c] + "/1360/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[c] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[c] + "/1360/Panel1.tga", "mods/Throwback/Interface/" + fractionName[c] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[c] + "/1360/toolbar.tga", "mods/Throwback/Interface/" + fractionName[c] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else if (overMindScript.ResWidth < 1440)
            {
                for (int d = 0; d < fractionName.Length; d++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[d] + "/1366/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[d] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[d] + "/1366/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[d] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[d] + "/1366/Panel1.tga", "mods/Throwback/Interface/" + fractionName[d] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[d] + "/1366/toolbar.tga", "mods/Throwback/Interface/" + fractionName[d] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else if (overMindScript.ResWidth < 1600)
            {
                for (int e = 0; e < fractionName.Length; e++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[e] + "/1440/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[e] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[e] + "/1440/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[e] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[e] + "/1440/Panel1.tga", "mods/Throwback/Interface/" + fractionName[e] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[e] + "/1440/toolbar.tga", "mods/Throwback/Interface/" + fractionName[e] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else if (overMindScript.ResWidth < 1680)
            {
                for (int a = 0; a < fractionName.Length; a++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1600/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1600/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1600/Panel1.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1600/toolbar.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else if (overMindScript.ResWidth < 1920)
            {
                for (int a = 0; a < fractionName.Length; a++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1680/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1680/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1680/Panel1.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1680/toolbar.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
            else
            {
                for (int a = 0; a < fractionName.Length; a++)
                {
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1920/1024FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/1024FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1920/FacePanel.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/FacePanel.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1920/Panel1.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/Panel1.tga", true);
                    File.Copy("mods/Throwback/Interface/" + fractionName[a] + "/1920/toolbar.tga", "mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/toolbar.tga", true);
                }
            }
        }
        else
        {
            // Without a custom resolution the override images are removed exactly as for widths
            // below 1280.
            for (int a = 0; a < fractionName.Length; a++)
            {
                File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/1024FacePanel.tga");
                File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/FacePanel.tga");
                File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/Panel1.tga");
                File.Delete("mods/Throwback/Interface/" + fractionName[a] + "/1024/GameScreen/toolbar.tga");
            }
        }

        //udělání nového výběru náhodné hudby
        if (overMindScript.RandomMusic)
        {
            // Next(n) returns a value from 0 to n - 1, so the pick is always an index inside
            // listOfMusicFiles when it has entries; the chosen name is stored in
            // MusicLastSelected, which ModSave writes out below.
            System.Random random = new System.Random();
            overMindScript.MusicLastSelected = overMindScript.listOfMusicFiles[random.Next(overMindScript.listOfMusicFiles.Length)];        
        }

        //sestavení parametrů spuštění
        string startArguments = "Mod Throwback ";
        // Eight codes are passed as their own language flag; SVK becomes #CZE and anything else,
        // ENG included, becomes #ENG. For example SVK with Skip and Window set gives "Mod
        // Throwback #CZE Skip Window ".
        if(overMindScript.LanguageSetting == "CZE" || overMindScript.LanguageSetting == "FRA" || overMindScript.LanguageSetting == "POL" || 
           overMindScript.LanguageSetting == "GER" || overMindScript.LanguageSetting == "ITA" || overMindScript.LanguageSetting == "JAP" || 
           overMindScript.LanguageSetting == "RUS" || overMindScript.LanguageSetting == "SPA")
        {
            startArguments += "#" + overMindScript.LanguageSetting + " ";
        }
        else if(overMindScript.LanguageSetting == "SVK")
        {
            startArguments += "#CZE ";
        }
        else
        {
            startArguments += "#ENG ";
        }
        if (overMindScript.SkipLaunchAndIntro)
        {
            startArguments += "Skip ";
        }
        if (overMindScript.CustomResolution)
        {
            // Width and height are appended as decimal numbers, for example "CustomRes 1600 900 ",
            // each flag ending in a space so the next one stays separate.
            startArguments += "CustomRes " + overMindScript.ResWidth + " " + overMindScript.ResHeight + " ";
        }
        if(overMindScript.LaunchInWindow)
        {
            startArguments += "Window ";
        }
        if(overMindScript.WindowBorder)
        {
            // Added last and without a trailing space, so any flag appended after this one needs a
            // leading space.
            startArguments += "Border";  
        }

        //uložení nastavení modu
        GameObject nObj = GameObject.Find("OverMind");
        Startup nScr = nObj.GetComponent<Startup>();
        // Saved before the game process starts, so mods/Throwback.ini already holds the music
        // chosen above along with the current version and weapon flag when OwarFull.exe is
        // launched.
        nScr.ModSave();

        //spuštění binárky hry s nastavenými parametry
        Process.Start("OwarFull.exe", startArguments);
        // Restores the resting sprite that OnMouseDown replaced.
        SpriteUpdate();
        if (overMindScript.ExitAfterStart)
        {
            // The game started above is a separate process and keeps running after the launcher
            // quits.
            Application.Quit();
        }
        
    }
}
