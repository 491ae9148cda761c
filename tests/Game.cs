/*
 * Tests share one process, so the assembly attribute runs them one at a time. Each Game changes
 * the working folder, the default web proxy and Console.Out, and the stubs keep static state such
 * as GameObject.all. Dispose restores the folder and deletes the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A scratch copy of stubs/game with the language file, made the working folder, and the player's
/// scene in it; web requests go to 127.0.0.1 (port 1, where nothing listens, unless a server is given).</summary>
public class Game : IDisposable
{
    /// <summary>
    /// Walks up to the first folder holding stubs/game. TrimEnd drops a trailing slash, which would
    /// make GetDirectoryName return the same folder.
    /// </summary>
    public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "tb-" + Guid.NewGuid().ToString("N"));
    public Player Player;
    private readonly string previousFolder = Directory.GetCurrentDirectory();

    public Game(int proxyPort = 1)
    {
        // Uses the external cp, so a Unix-like system is needed. Folder does not exist yet, so cp
        // -r makes it the copy itself rather than a subfolder.
        Process.Start("cp", "-r \"" + Path.Combine(Root, "stubs", "game") + "\" \"" + Folder + "\"").WaitForExit();
        File.Copy(Path.Combine(Root, "TB_Launcher_Lng.ini"), Path.Combine(Folder, "TB_Launcher_Lng.ini"));
        Directory.SetCurrentDirectory(Folder);
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", proxyPort);
    }

    private static string FindRoot(string folder)
    {
        return Directory.Exists(Path.Combine(folder, "stubs", "game")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
    }

    public Game Start()
    {
        // Kept so Dispose can close it; a custom config must be written before this call.
        Player = new Player();
        Player.Start();
        return this;
    }

    public OverMind OverMind { get { return GameObject.Find("OverMind").GetComponent<OverMind>(); } }

    public T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public string Sprite(string name)
    {
        return Script<SpriteRenderer>(name).sprite.name;
    }

    /// <summary>Writes the launcher config, as the launcher itself writes it.</summary>
    public static void WriteConfig(string language = "ENG", string skin = "tb", bool exitOnStart = true, bool skip = false,
        bool customRes = false, int width = 1024, int height = 768, bool window = false, bool border = false, bool randomMusic = true)
    {
        // bools print as True or False, the form that the tests' Ini checks compare against.
        File.WriteAllText("TB_Launcher_Config.ini", "[Launcher]\nLanguage=" + language + "\nSkin=" + skin + "\nExit_OnStart=" + exitOnStart +
            "\nSkip=" + skip + "\nCustom_Res=" + customRes + "\nWidth=" + width + "\nHeight=" + height + "\nWindow=" + window +
            "\nBorder=" + border + "\nMusic_Random=" + randomMusic + "\n");
    }

    public static string Ini(string file, string section, string key)
    {
        return new IniReaderWriter(file).GetKeyValue(section, key);
    }

    /// <summary>What the commands print to standard output.</summary>
    public string Screen(params string[] commands)
    {
        // Restored in finally, so a failing command does not leave later output captured.
        TextWriter screen = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Player.Run(command);
        }
        finally
        {
            Console.SetOut(screen);
        }
        return output.ToString();
    }

    public void Dispose()
    {
        // Player.Dispose sends OnApplicationQuit, which may write ini files in Folder, before the
        // folder is left and deleted.
        if (Player != null)
            Player.Dispose();
        Directory.SetCurrentDirectory(previousFolder);
        Directory.Delete(Folder, true);
    }
}
