/*
 * Tests how the arguments, an environment language and an environment folder combine into a start
 * folder and a culture name. The first non-blank positional argument gives the folder, but a
 * non-blank environment folder overrides it. An explicit --language option overrides the
 * environment language.
 */
using Xunit;

namespace FileFinder.Core.Tests;

public sealed class StartupOptionsTests
{
    /// <summary>
    /// A lone "--" ends option parsing, so "--dir" becomes the folder; a blank argument is skipped,
    /// and only the first positional argument is kept.
    /// </summary>
    [Theory]
    [InlineData(new[] { "--language", "ja", "/home/u" }, null, null, "/home/u", "ja-JP")]
    [InlineData(new[] { "--language=EN-us" }, null, null, null, "en-US")]
    // An unknown value is consumed, but one that starts with "--" is read as the next option.
    [InlineData(new[] { "--language", "fr", "/x" }, null, null, "/x", null)]
    [InlineData(new[] { "--language", "--language=en", "/x" }, null, null, "/x", "en-US")]
    [InlineData(new[] { "--", "--dir" }, null, null, "--dir", null)]
    [InlineData(new[] { " ", "/a", "/b" }, null, null, "/a", null)]
    [InlineData(new[] { "/a" }, " ja ", "/env", "/env", "ja-JP")]
    [InlineData(new[] { "--language", "en", "/a" }, "ja", " ", "/a", "en-US")]
    public void Parse_ReadsFolderAndLanguage(
        string[] arguments, string? environmentLanguage, string? environmentFolder,
        string? expectedFolder, string? expectedLanguage)
    {
        var options = StartupOptions.Parse(arguments, environmentLanguage, environmentFolder);

        Assert.Equal(new StartupOptions(expectedFolder, expectedLanguage), options);
    }

    /// <summary>
    /// Known codes map to a full culture name, so "ja" becomes "ja-JP"; unknown codes and null give
    /// null.
    /// </summary>
    [Theory]
    [InlineData(" JA-jp ", "ja-JP")]
    [InlineData("fr", null)]
    [InlineData(null, null)]
    public void NormalizeLanguage_TrimsAndIgnoresCase(string? value, string? expected)
        => Assert.Equal(expected, StartupOptions.NormalizeLanguage(value));
}
