/*
 * Drives the launcher's start button through Game.Player and checks what it leaves behind: the
 * argument line logged to OwarFull.log, the language's mission texts copied into the mod, the
 * panel images copied into each faction's 1024/GameScreen folder, and the saved ini values. Each
 * panel image holds its own width as text, so a copied file shows which width it came from. The
 * log is polled because a start can land after the click returns.
 */
using System.IO;
using System.Threading;
using Xunit;

public class LaunchTests
{
    private static readonly string[] Factions = { "Amer", "Arab", "Rus" };
    /// <summary>
    /// Every image is made for each faction and panel name, and the copy checks walk the same two
    /// lists.
    /// </summary>
    private static readonly string[] Panels = { "1024FacePanel", "FacePanel", "Panel1", "toolbar" };
    private const string Mission = "mods/Throwback/Missions/_Multiplayer/Outpost/texts.txt";

    /// <summary>
    /// Creates the empty 1024/GameScreen target per faction and one folder per width whose .tga
    /// files contain only that number; for example, width 1360 gives four files reading "1360" per
    /// faction.
    /// </summary>
    private static void MakePanelImages(params int[] widths)
    {
        foreach (string faction in Factions)
        {
            Directory.CreateDirectory("mods/Throwback/Interface/" + faction + "/1024/GameScreen");
            foreach (int width in widths)
            {
                Directory.CreateDirectory("mods/Throwback/Interface/" + faction + "/" + width);
                foreach (string panel in Panels)
                    File.WriteAllText("mods/Throwback/Interface/" + faction + "/" + width + "/" + panel + ".tga", width.ToString());
            }
        }
    }

    /// <summary>
    /// Returns the copied panel's text, which names its source width, or null when nothing was
    /// copied.
    /// </summary>
    private static string GameScreen(string faction, string panel)
    {
        string file = "mods/Throwback/Interface/" + faction + "/1024/GameScreen/" + panel + ".tga";
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    /// <summary>The arguments the game stand-in was started with, one line a start.</summary>
    private static string[] GameStarts(int count)
    {
        // Polls up to 100 times at 50 ms, about five seconds, until the log has at least count
        // lines; it then returns whatever is there, so a missing start shows as an assertion
        // mismatch rather than a hang.
        for (int tries = 0; tries < 100 && (!File.Exists("OwarFull.log") || File.ReadAllLines("OwarFull.log").Length < count); tries++)
            Thread.Sleep(50);
        return File.Exists("OwarFull.log") ? File.ReadAllLines("OwarFull.log") : new string[0];
    }

    [Fact]
    public void StartButtonPreparesTheModSavesItAndStartsTheGameThenQuits()
    {
        using (Game game = new Game())
        {
            MakePanelImages(1280, 1360);
            Game.WriteConfig("SVK", skip: true, customRes: true, width: 1300, height: 960, border: true, randomMusic: false);
            game.Start();
            game.Player.Run("click spr_SettingsButton");
            game.Player.Run("click spr_NewWeaponsCheck");
            game.Player.Run("click spr_SettingsButton");

            // Run returns false when the window has closed; it returns true in the tests that pass
            // exitOnStart: false.
            Assert.False(game.Player.Run("click spr_StartButton"));
            // The configured width 1300 appears as 1360 in the arguments, in the copied panels and
            // in the saved config, and config language SVK yields #CZE and Czech mission texts.
            Assert.Equal(new[] { "Mod Throwback #CZE Skip CustomRes 1360 1024 Border" }, GameStarts(1));
            Assert.Equal("Stand-in mission texts: Czech\n", File.ReadAllText(Mission));
            foreach (string faction in Factions)
                foreach (string panel in Panels)
                    Assert.Equal("1360", GameScreen(faction, panel));
            // Toggling the new-weapons check sets New_Weapons to True, and the saved version gains
            // an M suffix.
            Assert.Equal("True", Game.Ini("mods/Throwback.ini", "Launcher", "New_Weapons"));
            Assert.Equal("1.0.0M", Game.Ini("mods/Throwback.ini", "Main", "Mod_Ver"));
            Assert.Equal("1360", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Width"));
        }
    }

    [Fact]
    public void WithoutCustomResolutionThePanelImagesGoAndRandomMusicIsDrawn()
    {
        using (Game game = new Game())
        {
            MakePanelImages(1280);
            // A panel already in GameScreen is removed when custom resolution is off.
            File.Copy("mods/Throwback/Interface/Rus/1280/Panel1.tga", "mods/Throwback/Interface/Rus/1024/GameScreen/Panel1.tga");
            // With Theme_A deleted and random music on, the drawn track is saved as Theme_B.
            File.Delete("mods/Throwback/Sound/Hudba/Theme_A.wav");
            Game.WriteConfig("ENG", exitOnStart: false);
            game.Start();

            Assert.True(game.Player.Run("click spr_StartButton"));
            // Skip and CustomRes are absent from the arguments when those settings are off.
            Assert.Equal(new[] { "Mod Throwback #ENG" }, GameStarts(1));
            Assert.Equal("Stand-in mission texts: English\n", File.ReadAllText(Mission));
            Assert.Null(GameScreen("Rus", "Panel1"));
            Assert.Equal("Theme_B", Game.Ini("mods/Throwback.ini", "Main", "Mod_Music"));
        }
    }

    [Fact]
    public void PanelImagesComeFromTheLargestListedWidthNotAboveTheCustomOne()
    {
        using (Game game = new Game())
        {
            MakePanelImages(1280, 1360, 1366, 1440, 1600, 1680, 1920);
            Game.WriteConfig(exitOnStart: false, customRes: true, randomMusic: false);
            game.Start();
            // Each pair is a custom width and the width whose panels are expected, with 0 meaning
            // none copied. For example, 1365 is below 1366, so 1360 is used, while 1279 and 800
            // lie below every listed width.
            int[,] cases = { { 1279, 0 }, { 1359, 1280 }, { 1365, 1360 }, { 1439, 1366 }, { 1599, 1440 }, { 1679, 1600 }, { 1919, 1680 }, { 4000, 1920 }, { 800, 0 } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                game.OverMind.ResWidth = cases[i, 0];
                game.Player.Run("click spr_StartButton");
                // Waiting for the (i+1)-th logged start makes each check see the copy from its own
                // click.
                GameStarts(i + 1);
                Assert.Equal(cases[i, 1] == 0 ? null : cases[i, 1].ToString(), GameScreen("Arab", "toolbar"));
            }
        }
    }

    [Fact]
    public void RunningDownloadBlocksTheStart()
    {
        using (Game game = new Game().Start())
        {
            // At 50% download progress the start does nothing: the window stays open, and after
            // the pause no start is logged and no mission texts are copied.
            game.Script<DownloadScript>("spr_Download").downloadProgressPercent = 50;
            Assert.True(game.Player.Run("click spr_StartButton"));
            Thread.Sleep(300);
            Assert.False(File.Exists("OwarFull.log"));
            Assert.False(File.Exists(Mission));
        }
    }
}
