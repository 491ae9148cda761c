/*
 * Checks that IniReaderWriter rejects malformed text, and edits of absent sections or keys, with
 * InvalidIniDataException. It also checks that a file edited in memory and written with
 * RewriteIniFile reads back with its edits; both tests run inside a Game scope, where
 * mods/Throwback.ini is read.
 */
using System.IO;
using Xunit;

public class IniTests
{
    /// <summary>
    /// Writes the text to test.ini and parses it; the object is dropped, so only a throw from the
    /// constructor matters.
    /// </summary>
    private static void Read(string text)
    {
        File.WriteAllText("test.ini", text);
        new IniReaderWriter("test.ini");
    }

    [Fact]
    public void BadDataAndChangesOfMissingEntriesThrow()
    {
        using (new Game())
        {
            // A key with no '=' and a key placed before any section header both count as bad data.
            Assert.Throws<InvalidIniDataException>(() => Read("[Main]\nMod_Ver\n"));
            Assert.Throws<InvalidIniDataException>(() => Read("Mod_Ver=1.0.0\n[Main]\n"));
            IniReaderWriter ini = new IniReaderWriter("mods/Throwback.ini");
            // ChangeKeyValue fails on a missing key or a missing section, and AddNewKey fails on a
            // missing section.
            Assert.Throws<InvalidIniDataException>(() => ini.ChangeKeyValue("Main", "Missing", "x"));
            Assert.Throws<InvalidIniDataException>(() => ini.ChangeKeyValue("Missing", "Mod_Ver", "x"));
            Assert.Throws<InvalidIniDataException>(() => ini.AddNewKey("Missing", "Mod_Ver", "x"));
        }
    }

    [Fact]
    public void WrittenFileReadsBack()
    {
        using (new Game())
        {
            IniReaderWriter ini = new IniReaderWriter("mods/Throwback.ini");
            ini.ChangeKeyValue("Main", "Mod_Ver", "2.1.0");
            ini.AddNewSection("Extra");
            ini.AddNewKey("Extra", "Key", "Value");
            ini.RewriteIniFile("copy.ini");

            IniReaderWriter copy = new IniReaderWriter("copy.ini");
            // The count of four includes Extra together with the sections already in the mod ini.
            Assert.Equal(4, copy.GetNumberOfSections());
            Assert.Equal("2.1.0", copy.GetKeyValue("Main", "Mod_Ver"));
            Assert.Equal("Outpost", copy.GetKeyValue("Mission_Languages", "Mission1"));
            Assert.Equal("Value", copy.GetKeyValue("Extra", "Key"));
        }
    }
}
