/*
 * Checks the launcher's start-up and exit. On start, the config's language, skin and skip flag and
 * the mod ini's version, music and mission list land in Game.OverMind, and an old TB_Update100.exe
 * is removed. Without a config, the defaults are written. The exit button closes the window and
 * saves the skin and music back to disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartExitTests
{
    [Fact]
    public void StartWithConfigAppliesLanguageSkinAndModInfoAndDeletesTheOldUpdater()
    {
        using (Game game = new Game())
        {
            // The am skin is checked through the main text colour and the start button's sprite
            // name main_button_3.
            Game.WriteConfig("CZE", "am", skip: true);
            File.WriteAllText("TB_Update100.exe", "old updater");
            game.Start();

            Assert.Equal("Hrát", game.OverMind.MainTextString[0]);
            Assert.Equal("Připojení selhalo", game.OverMind.OtherTextString[3]);
            Assert.True(game.OverMind.SkipLaunchAndIntro);
            Assert.Equal(new Color(0.32f, 0.68f, 0.52f, 1f), game.OverMind.MainTextStyle.normal.textColor);
            Assert.Equal("main_button_3", game.Sprite("spr_StartButton"));
            Assert.Equal("1.0.0", game.OverMind.ModVersion);
            Assert.Equal("Theme_A", game.OverMind.MusicLastSelected);
            Assert.Equal(new[] { "Outpost" }, game.OverMind.listOfMissionTexts.ToArray());
            Assert.False(File.Exists("TB_Update100.exe"));
        }
    }

    [Fact]
    public void ModVersionOfFourPartsKeepsNewWeaponsOnAndDeletesTheOldUpdater()
    {
        using (Game game = new Game())
        {
            // A four-part version with an M suffix is loaded unchanged, and New_Weapons set to
            // True stays enabled.
            File.WriteAllText("mods/Throwback.ini", File.ReadAllText("mods/Throwback.ini")
                .Replace("Mod_Ver=1.0.0", "Mod_Ver=1.0.0.1M").Replace("New_Weapons=False", "New_Weapons=True"));
            File.WriteAllText("TB_Update100.exe", "old updater");
            game.Start();

            Assert.True(game.OverMind.NewWeaponsEnabled);
            Assert.Equal("1.0.0.1M", game.OverMind.ModVersion);
            Assert.False(File.Exists("TB_Update100.exe"));
        }
    }

    [Fact]
    public void StartWithoutConfigWritesTheDefaults()
    {
        // With no WriteConfig call, start-up writes TB_Launcher_Config.ini with these default
        // values.
        using (Game game = new Game().Start())
        {
            Assert.Equal("Play", game.OverMind.MainTextString[0]);
            Assert.Equal("ENG", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Language"));
            Assert.Equal("tb", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Skin"));
            Assert.Equal("True", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Exit_OnStart"));
            Assert.Equal("1024", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Width"));
            Assert.Equal("True", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Music_Random"));
        }
    }

    [Fact]
    public void ExitButtonQuitsAndSavesConfigAndModIni()
    {
        using (Game game = new Game().Start())
        {
            game.Player.Run("click spr_SkinRU");
            game.OverMind.MusicLastSelected = "Theme_B";

            // Exit returns false because the window closes; it saves the skin picked by spr_SkinRU
            // and the music set on OverMind, and Mission1 shows the mission list is written back
            // too.
            Assert.False(game.Player.Run("click spr_ExitButton"));
            Assert.Equal("ru", Game.Ini("TB_Launcher_Config.ini", "Launcher", "Skin"));
            Assert.Equal("Theme_B", Game.Ini("mods/Throwback.ini", "Main", "Mod_Music"));
            Assert.Equal("Outpost", Game.Ini("mods/Throwback.ini", "Mission_Languages", "Mission1"));
        }
    }
}
