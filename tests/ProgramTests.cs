using System.IO;
using ConsoleApplication1;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void WriteToFileOverwritesOrAppendsAndFailsOnMissingFolder()
    {
        string file = Path.GetTempFileName();
        Assert.True(Program.WriteToFile(file, "one", false));
        Assert.True(Program.WriteToFile(file, "two", true));
        Assert.Equal(new[] { "one", "two" }, File.ReadAllLines(file));
        Assert.True(Program.WriteToFile(file, "three", false));
        Assert.Equal(new[] { "three" }, File.ReadAllLines(file));
        Assert.False(Program.WriteToFile(Path.Combine(file + ".missing", "x.txt"), "x", false));
    }

    [Fact]
    public void RunCmdNoFileCheckReturnsCommandAndOutput()
    {
        Assert.Equal("\n/bin/echohello\n hello\n", Program.runCmdNoFileCheck("/bin/echo", "hello"));
    }
}
