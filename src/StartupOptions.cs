/*
 * Turns command-line arguments and optional environment values into a start folder and a language
 * code. Parse scans the arguments once and handles a "--" separator and the --language option.
 * NormalizeLanguage maps accepted spellings from either source to "ja-JP" or "en-US".
 */
namespace FileFinder.Core;

public sealed record StartupOptions(string? FolderPath, string? LanguageOverride)
{
    public static StartupOptions Parse(
        IEnumerable<string> arguments,
        string? environmentLanguage = null,
        string? environmentFolder = null)
    {
        var values = arguments.ToArray();
        string? folder = null;
        string? language = null;
        // Once "--" is seen, every later value is treated as positional, even one starting with
        // "--".
        var afterSeparator = false;

        for (var index = 0; index < values.Length; index++)
        {
            var value = values[index];
            if (!afterSeparator && value == "--")
            {
                afterSeparator = true;
                continue;
            }

            if (!afterSeparator && value.StartsWith("--language=", StringComparison.OrdinalIgnoreCase))
            {
                // An unrecognized code sets language back to null, and a later --language
                // overrides an earlier one.
                language = NormalizeLanguage(value["--language=".Length..]);
                continue;
            }

            if (!afterSeparator && value.Equals("--language", StringComparison.OrdinalIgnoreCase))
            {
                if (index + 1 < values.Length)
                {
                    var parsed = NormalizeLanguage(values[index + 1]);
                    if (parsed is not null)
                    {
                        language = parsed;
                        index++;
                        continue;
                    }
                }

                // An unrecognized value is still consumed unless it looks like another option, so
                // ["--language", "fr", "C:\data"] yields folder "C:\data" and no argument
                // language.
                if (index + 1 < values.Length &&
                    !values[index + 1].StartsWith("--", StringComparison.Ordinal))
                {
                    index++;
                }
                continue;
            }

            if (!afterSeparator && value.StartsWith("--", StringComparison.Ordinal))
                continue;

            // Only the first non-blank positional value becomes the folder; later ones are
            // ignored.
            if (folder is null && !string.IsNullOrWhiteSpace(value))
                folder = value;
        }

        // A non-blank environment folder wins over the argument folder, while an argument language
        // wins over the environment language.
        return new StartupOptions(
            string.IsNullOrWhiteSpace(environmentFolder) ? folder : environmentFolder,
            language ?? NormalizeLanguage(environmentLanguage));
    }

    public static string? NormalizeLanguage(string? value) =>
        value?.Trim().ToLowerInvariant() switch
        {
            "ja" or "ja-jp" => "ja-JP",
            "en" or "en-us" => "en-US",
            _ => null
        };
}
