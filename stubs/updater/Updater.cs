// Stand-in for the downloaded mod updater: run in the game folder as TB_Update<NNN>.exe, it sets Mod_Ver in
// mods/Throwback.ini to the version its file name carries (TB_Update130.exe gives 1.3.0).
using System.IO;
using System.Reflection;

public static class Updater
{
    public static void Main()
    {
        string digits = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location).Substring("TB_Update".Length);
        string version = string.Join(".", digits.ToCharArray());
        string[] lines = File.ReadAllLines("mods/Throwback.ini");
        for (int i = 0; i < lines.Length; i++)
            if (lines[i].StartsWith("Mod_Ver="))
                lines[i] = "Mod_Ver=" + version;
        File.WriteAllLines("mods/Throwback.ini", lines);
    }
}
