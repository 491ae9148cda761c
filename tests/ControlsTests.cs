/*
 * Drives the launcher through Player commands and checks the OverMind fields, sprite names,
 * colliders, printed frames and saved ini values that each control is expected to produce. Each
 * test gets its own scratch folder. Tests needing another config or extra files write them after
 * new Game(), which makes that folder current, and before Start builds the scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ControlsTests
{
    [Fact]
    public void SettingsButtonShowsAndHidesTheSettingsControls()
    {
        using (Game game = new Game().Start())
        {
            // Before Settings opens, this check's collider is expected to be off, so Player.Mouse
            // drops the click and the option keeps its value.
            game.Player.Run("click spr_SkipIntroCheck");
            Assert.False(game.OverMind.SkipLaunchAndIntro);

            Assert.Contains("Skip Intro", game.Screen("click spr_SettingsButton"));
            // Opening Settings should enable the check's renderer and the music buttons'
            // colliders; a second click hides them again.
            Assert.True(game.Script<SpriteRenderer>("spr_SkipIntroCheck").enabled);
            Assert.True(game.Script<BoxCollider2D>("spr_MusicPlay").enabled);

            Assert.DoesNotContain("Skip Intro", game.Screen("click spr_SettingsButton"));
            Assert.False(game.Script<BoxCollider2D>("spr_SkipIntroCheck").enabled);
        }
    }

    [Fact]
    public void OptionChecksToggleTheirValuesKeptOnExit()
    {
        using (Game game = new Game())
        {
            // A windowed 900x500 is expected to come out as 1024x500: the windowed snap keeps the
            // height.
            Game.WriteConfig(window: true, width: 900, height: 500);
            game.Start();
            game.Player.Run("click spr_SettingsButton");
            Assert.Equal(1024, game.OverMind.ResWidth);
            Assert.Equal(500, game.OverMind.ResHeight);

            foreach (string check in new[] { "ExitAfterStart", "SkipIntro", "LaunchInWindow", "CustomResolution", "ShowBorders", "RandomMusic" })
                game.Player.Run("click spr_" + check + "Check");
            Assert.Equal(768, game.OverMind.ResHeight);
            game.Player.Run("click spr_NewWeaponsCheck");
            Assert.Equal("1.0.0M", game.OverMind.ModVersion);
            // Exit is expected to save every option. Each Launcher value is the written default
            // flipped; for example, Exit_OnStart True becomes False and Custom_Res False becomes
            // True.
            game.Player.Run("click spr_ExitButton");

            Assert.Equal("False", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Exit_OnStart"));
            Assert.Equal("True", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Skip"));
            Assert.Equal("False", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Window"));
            Assert.Equal("True", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Custom_Res"));
            Assert.Equal("True", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Border"));
            Assert.Equal("False", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Music_Random"));
            Assert.Equal("True", Game.Ini("mods/Throwback.ini", "Launcher", "New_Weapons"));
            Assert.Equal("1.0.0M", Game.Ini("mods/Throwback.ini", "Main", "Mod_Ver"));
        }
    }

    [Fact]
    public void NewWeaponsCheckDropsTheModVersionMark()
    {
        using (Game game = new Game().Start())
        {
            game.Player.Run("click spr_SettingsButton");
            game.Player.Run("click spr_NewWeaponsCheck");
            // The second click turns new weapons off again, and the M mark should drop from the
            // version.
            game.Player.Run("click spr_NewWeaponsCheck");
            Assert.False(game.OverMind.NewWeaponsEnabled);
            Assert.Equal("1.0.0", game.OverMind.ModVersion);
        }
    }

    [Fact]
    public void ResolutionFieldsTakeTypedNumbersSnappedWhenFocusMovesAway()
    {
        using (Game game = new Game().Start())
        {
            game.Player.Run("click spr_SettingsButton");
            // type focuses the field for one frame. A fullscreen width of 1300 should snap to
            // 1360x1024, as in the ResolutionCheck table.
            game.Player.Run("type WidthOfResField 1300");
            Assert.Equal(1360, game.OverMind.ResWidth);
            Assert.Equal(1024, game.OverMind.ResHeight);

            // Text that is not a number should leave the height unchanged.
            game.Player.Run("type HeightOfResField abc");
            Assert.Equal(1024, game.OverMind.ResHeight);

            // In a window, width 700 rises to 800 while the height stays at 1024.
            game.Player.Run("click spr_LaunchInWindowCheck");
            game.Player.Run("type WidthOfResField 700");
            Assert.Equal(800, game.OverMind.ResWidth);
            Assert.Equal(1024, game.OverMind.ResHeight);
        }
    }

    [Fact]
    public void ResolutionCheckSnapsToTheSupportedSizes()
    {
        using (Game game = new Game().Start())
        {
            OverMind overMind = game.OverMind;
            // Windowed rows change only the width (700→800, 900→1024, 1500 kept). Fullscreen rows
            // each end on a fixed size, and a width of 5000 gives 1920x1080.
            int[,] cases =
            {
                // window (1 = yes), width, height, snapped width, snapped height
                { 0, 640, 480, 800, 600 }, { 0, 801, 100, 1024, 768 }, { 0, 1100, 100, 1152, 864 },
                { 0, 1280, 700, 1280, 800 }, { 0, 1280, 850, 1280, 960 }, { 0, 1200, 1000, 1280, 1024 },
                { 0, 1300, 100, 1360, 1024 }, { 0, 1366, 100, 1366, 768 }, { 0, 1400, 100, 1440, 900 },
                { 0, 1500, 900, 1600, 900 }, { 0, 1600, 901, 1600, 1200 }, { 0, 1680, 100, 1680, 1050 },
                { 0, 5000, 100, 1920, 1080 }, { 1, 700, 500, 800, 500 }, { 1, 900, 500, 1024, 500 }, { 1, 1500, 500, 1500, 500 },
            };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                overMind.LaunchInWindow = cases[i, 0] == 1;
                overMind.ResWidth = cases[i, 1];
                overMind.ResHeight = cases[i, 2];
                overMind.ResolutionCheck();
                Assert.Equal(cases[i, 3] + "x" + cases[i, 4], overMind.ResWidth + "x" + overMind.ResHeight);
            }
        }
    }

    [Fact]
    public void LanguageListScrollsWithinItsLanguagesAndARowChangesEveryLabel()
    {
        using (Game game = new Game())
        {
            // Adds five languages after those in the copied file. The config picks CZE, so the
            // first main label should be Czech.
            File.AppendAllText("TB_Launcher_Lng.ini", "\n[POL]\nstr_Language=Polski\n[GER]\nstr_Language=Deutsch\n" +
                "[FRA]\nstr_Language=Francais\n[SPA]\nstr_Language=Espanol\n[ITA]\nstr_Language=Italiano\n");
            Game.WriteConfig("CZE");
            game.Start();
            Assert.Equal("Hrát", game.OverMind.MainTextString[0]);

            string list = game.Screen("click spr_LanguageMenu", "click spr_LangArrowDown", "click spr_LangArrowDown", "click spr_LangArrowDown");
            // After three scrolls, Italiano should be directly followed by English. Carriage
            // returns are removed so either line ending passes.
            Assert.Contains("Italiano\nEnglish", list.Replace("\r", ""));
            // Row 4 then holds English. Picking it should relabel every text and close the list,
            // leaving the row collider off, the row at position 0 and languageIndex at 4.
            game.Player.Run("click spr_LangRow4");

            Assert.Equal("ENG", game.OverMind.LanguageSetting);
            Assert.Equal("Play", game.OverMind.MainTextString[0]);
            Assert.Equal("Connection failed", game.OverMind.OtherTextString[3]);
            Assert.False(game.Script<BoxCollider2D>("spr_LangRow0").enabled);
            Assert.Equal(0, game.Script<LanguagePopupMenuScript>("spr_LangRow0").positionNumber);
            Assert.Equal(4, LanguageArrowScript.languageIndex);
        }
    }

    [Fact]
    public void MusicListScrollsAndARowSelectsTheTrackSavedOnExit()
    {
        using (Game game = new Game())
        {
            foreach (string track in new[] { "C", "D", "E", "F" })
                File.Copy("mods/Throwback/Sound/Hudba/Theme_A.wav", "mods/Throwback/Sound/Hudba/Theme_" + track + ".wav");
            game.Start();
            game.Player.Run("click spr_SettingsButton");
            game.Player.Run("click spr_MusicMenu");
            // While the list is open, the ShowBorders check should take no clicks; choosing a row
            // closes the list and enables it again.
            Assert.False(game.Script<BoxCollider2D>("spr_ShowBordersCheck").enabled);
            game.Player.Run("click spr_MusicArrowDown");
            game.Player.Run("click spr_MusicArrowDown");
            game.Player.Run("click spr_MusicRow4");

            Assert.Equal(game.OverMind.listOfMusicFiles[5], game.OverMind.MusicLastSelected);
            Assert.False(game.Script<MusicMenuScript>("spr_MusicMenu").musicMenuOpened);
            Assert.True(game.Script<BoxCollider2D>("spr_ShowBordersCheck").enabled);
            game.Player.Run("quit");
            Assert.Equal(game.OverMind.listOfMusicFiles[5], Game.Ini("mods/Throwback.ini", "Main", "Mod_Music"));
        }
    }

    [Fact]
    public void MusicButtonsPlayStopAndChangeTheVolume()
    {
        using (Game game = new Game().Start())
        {
            game.Player.Run("click spr_SettingsButton");
            Assert.Contains("Playing Theme_A", game.Screen("click spr_MusicPlay"));
            AudioSource music = game.Script<AudioSource>("spr_MusicPlay");
            Assert.True(music.isPlaying);

            game.Player.Run("click spr_MusicVolumeUp");
            // Volume moves in steps of 0.05: one step up gives 0.55, then two down give 0.45,
            // compared to three decimals.
            Assert.Equal(0.55f, music.volume, 3);
            game.Player.Run("click spr_MusicVolumeDown");
            game.Player.Run("click spr_MusicVolumeDown");
            Assert.Equal(0.45f, music.volume, 3);

            game.Player.Run("click spr_MusicStop");
            Assert.False(music.isPlaying);
        }
    }

    [Fact]
    public void SkinButtonsRecolourTheTextAndSwapTheSprites()
    {
        using (Game game = new Game().Start())
        {
            // Per skin, the start button's frame index rises by 3 and the play button's by 8,
            // while the bottom bar's follows no such order. tb comes last and should give frame 0
            // of each sheet.
            object[,] skins =
            {
                // button, skin, text colour, start button, bottom bar and play button sprites
                { "spr_SkinAM", "am", new Color(0.32f, 0.68f, 0.52f, 1f), "main_button_3", "BottomBar_2", "music_button_8" },
                { "spr_SkinRU", "ru", new Color(0.22f, 0.66f, 0.35f, 1f), "main_button_6", "BottomBar_1", "music_button_16" },
                { "spr_SkinOW", "ow", Color.black, "main_button_9", "BottomBar_3", "music_button_24" },
                { "spr_SkinAR", "ar", new Color(1f, 0.98f, 0.62f, 1f), "main_button_12", "BottomBar_4", "music_button_32" },
                { "spr_SkinTB", "tb", Color.white, "main_button_0", "BottomBar_0", "music_button_0" },
            };
            for (int i = 0; i < skins.GetLength(0); i++)
            {
                game.Player.Run("click " + skins[i, 0]);
                Assert.Equal(skins[i, 1], game.OverMind.SkinSetting);
                Assert.Equal(skins[i, 2], game.OverMind.MainTextStyle.normal.textColor);
                Assert.Equal(skins[i, 2], game.OverMind.SettingsTextStyle.normal.textColor);
                Assert.Equal(skins[i, 3], game.Sprite("spr_StartButton"));
                Assert.Equal(skins[i, 4], game.Sprite("spr_BottomBar"));
                Assert.Equal(skins[i, 5], game.Sprite("spr_MusicPlay"));
            }
        }
    }

    [Fact]
    public void WebsiteLogoTurnsWhileHoveredAndOpensTheSite()
    {
        using (Game game = new Game().Start())
        {
            // hover sends enter, one over and exit, then a frame runs; the logo's y angle should
            // then read 0.25.
            game.Player.Run("hover spr_Website");
            Assert.Equal(0.25f, game.Script<Transform>("spr_Website").eulerAngles.y, 3);
            // The stub's OpenURL prints the address, so the output shows which site would open.
            Assert.Contains("OpenURL: http://game.example/", game.Screen("click spr_Website"));
        }
    }
}
