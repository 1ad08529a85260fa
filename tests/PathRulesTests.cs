using System.IO;
using ScannerDeviceNS;
using Xunit;

// The language files and the scanner's output are found by joining folders with PathEx.
public class PathRulesTests
{
    [Fact]
    public void Combine_adds_one_separator_between_folder_and_name()
    {
        string sep = Path.DirectorySeparatorChar.ToString();
        Assert.Equal("lang" + sep + "eng.ini", PathEx.Combine("lang", "eng.ini"));
        Assert.Equal("lang" + sep + "eng.ini", PathEx.Combine("lang" + sep, "eng.ini"));
    }
}
