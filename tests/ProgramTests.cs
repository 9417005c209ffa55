/*
 * Tests Program's file writing, command running and entry point, using a Wine drive_c tree under
 * HOME; the entry-point test clears old outputs, runs Main, then checks the script, its log and
 * Setup.log.
 */
using System;
using System.IO;
using System.Threading;
using ConsoleApplication1;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void WriteToFileOverwritesOrAppendsAndFailsOnMissingFolder()
    {
        string file = Path.GetTempFileName();
        Assert.True(Program.WriteToFile(file, "one", false));
        // Appending puts "two" on its own line.
        Assert.True(Program.WriteToFile(file, "two", true));
        Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(file));
        Assert.True(Program.WriteToFile(file, "three", false));
        Assert.Equal(new[] { "three" }, File.ReadAllLines(file));
        // The parent folder does not exist, so the write reports false instead of throwing.
        Assert.False(Program.WriteToFile(Path.Combine(file + ".missing", "x.txt"), "x", false));
    }

    [Fact]
    public void RunCmdNoFileCheckReturnsCommandAndOutput()
    {
        // Expected text is the command and argument joined without a space, then the echo output.
        Assert.Equal("\n/bin/echohello\n hello\n", Program.runCmdNoFileCheck("/bin/echo", "hello"));
    }

    [Fact]
    public void MainWritesAndRunsTheInstallScript()
    {
        string c = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".wine/drive_c/rs-pkgs/");
        string setupLog = c + "CommVault/v10.0/WinX64/Setup.log";
        // Deleting first means later checks only see this run's output.
        File.Delete(setupLog);
        File.Delete(c + "ice/MBU-install.bat.txt");
        typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        string script = AppContext.BaseDirectory + "MBU-install.bat";
        Assert.Equal(new[] {
            "echo " + script + @" started %date% %time% >>c:\rs-pkgs\ice\MBU-install.bat.txt",
            @"start /wait C:\rs-pkgs\CommVault\v10.0\WinX64\Setup.exe /silent /play c:\rs-pkgs\cvinstall.xml" },
            File.ReadAllLines(script));
        Assert.Contains(script + " started", File.ReadAllText(c + "ice/MBU-install.bat.txt"));
        // Waits up to 50 × 100 ms = 5 seconds, since Setup.log may appear after Main returns.
        for (int i = 0; i < 50 && !File.Exists(setupLog); i++) Thread.Sleep(100);
        Assert.Equal(@"/silent /play c:\rs-pkgs\cvinstall.xml", File.ReadAllText(setupLog).Trim());
    }
}
