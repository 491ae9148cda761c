/*
 * Runs the launcher's update check against update-server.py, which serves a version list and
 * TBL/TB_Update130.exe from a temporary folder on a free loopback port. xUnit builds a new
 * instance for each test, so each test gets its own server, started in the constructor and killed
 * in Dispose together with the folder. Each test writes the version list, starts a Game pointed at
 * the port, and reads the screen text and OverMind state while frames advance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>The launcher against the stand-in update server, reached through the proxy setting.</summary>
public class UpdateTests : IDisposable
{
    private readonly int port;
    private readonly Process server;
    /// <summary>
    /// A fresh folder name per instance keeps the served files of different tests apart.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tb-server-" + Guid.NewGuid().ToString("N"));

    public UpdateTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "TBL"));
        // Only TB_Update130.exe is served from TBL.
        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TB_Update.exe"), Path.Combine(folder, "TBL", "TB_Update130.exe"));
        // Binding to port 0 lets the OS choose a free port, which is read and then released for
        // the server to take.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Game.Root, "stubs", "update-server.py") + "\" " + port + " \"" + folder + "\"") { UseShellExecute = false });
        // Waits up to about five seconds, 100 tries at 50 ms, for the server to accept a
        // connection; if it never does, the loop simply ends.
        for (int tries = 0; tries < 100; tries++)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                break;
            }
            catch (SocketException)
            {
                Thread.Sleep(50);
            }
        }
    }

    public void Dispose()
    {
        // Waiting for exit after Kill lets the process release the folder before it is deleted.
        server.Kill();
        server.WaitForExit();
        Directory.Delete(folder, true);
    }

    private Game StartWith(string serverVersions, string modVersion)
    {
        // The list is written before the Game starts, so the start-up check reads it; entries are
        // separated by "; ".
        File.WriteAllText(Path.Combine(folder, "TBL", "ver.html"), serverVersions);
        Game game = new Game(port);
        // Replaces the default 1.0.0 after Game has set up the files, so start-up sees the
        // requested version.
        File.WriteAllText("mods/Throwback.ini", File.ReadAllText("mods/Throwback.ini").Replace("Mod_Ver=1.0.0", "Mod_Ver=" + modVersion));
        return game.Start();
    }

    /// <summary>Frames go on until the condition holds, the window closes or five seconds pass; false once closed.</summary>
    private static bool WaitFor(Game game, Func<bool> condition)
    {
        // Twenty waits of 0.25 s make up the five seconds; the condition is checked before each
        // wait, so one that already holds returns true at once.
        for (int tries = 0; tries < 20 && !condition(); tries++)
            if (!game.Player.Run("wait 0.25"))
                return false;
        return true;
    }

    [Fact]
    public void NewerVersionIsDownloadedAndInstalledByItsUpdater()
    {
        // 1.3.0 is the highest listed version and above 1.2.0, so an update is offered; after
        // installing, the ini and OverMind read 1.3.0 and the updater file is gone.
        using (Game game = StartWith("1.1.5; 1.3.0", "1.2.0"))
        {
            Assert.Contains("Download update", game.Screen(""));
            Assert.Contains("Downloading", game.Screen("click spr_Download"));
            Assert.True(WaitFor(game, () => game.OverMind.ModVersion == "1.3.0"));

            Assert.Equal("1.3.0", Game.Ini("mods/Throwback.ini", "Main", "Mod_Ver"));
            Assert.False(File.Exists("TB_Update130.exe"));
            Assert.Contains("Downloaded", game.Screen(""));
        }
    }

    [Fact]
    public void NothingNewerLeavesTheModUpToDateAndTheButtonIdle()
    {
        // The highest listed version equals the installed one, so clicking download changes
        // nothing and no updater file appears.
        using (Game game = StartWith("1.0.0; 1.2.0", "1.2.0"))
        {
            Assert.Contains("Mod is up to date", game.Screen(""));
            Assert.Contains("Mod is up to date", game.Screen("click spr_Download", "wait 0.5"));
            Assert.False(File.Exists("TB_Update120.exe"));
        }
    }

    [Fact]
    public void ModVersionOfFourPartsIsComparedByItsFirstThree()
    {
        using (Game game = StartWith("1.2.1", "1.2.0.5"))
            Assert.Contains("Download update", game.Screen(""));
    }

    [Fact]
    public void DownloadThatFailsGivesConnectionFailedAndRunsNoUpdater()
    {
        using (Game game = StartWith("1.4.0", "1.2.0"))
        {
            game.Player.Run("click spr_Download");
            WaitFor(game, () => game.Screen("").Contains("Connection failed"));

            Assert.Contains("Connection failed", game.Screen(""));
            Assert.Equal("1.2.0", game.OverMind.ModVersion);
        }
    }

    [Fact]
    public void NoServerGivesConnectionFailed()
    {
        using (Game game = new Game().Start())
            Assert.Contains("Connection failed", game.Screen(""));
    }

    [Fact]
    public void ServerVersionEndingInLQuitsTheLauncherAfterStartingTheUpdater()
    {
        using (Game game = StartWith("1.3.0L", "1.2.0"))
        {
            game.Player.Run("click spr_Download");
            // The condition never holds, so WaitFor returns false only if the window closes; false
            // here means the launcher quit.
            Assert.False(WaitFor(game, () => false));
        }
    }
}
