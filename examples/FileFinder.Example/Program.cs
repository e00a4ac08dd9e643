using FileFinder.Core;

// Does the app's part at start: the arguments and environment pick the folder and language.
var options = StartupOptions.Parse(
    args,
    Environment.GetEnvironmentVariable("FILEFINDER_LANGUAGE"),
    Environment.GetEnvironmentVariable("FILEFINDER_FOLDER"));
Console.WriteLine($"folder: {options.FolderPath ?? "(none)"}");
Console.WriteLine($"language: {options.LanguageOverride ?? "(none)"}");

var history = new NavigationHistory(new NavigationState(options.FolderPath, "", null));

// Each line is "back", "forward", or a navigation: folder, query and selected paths, tab-separated.
while (Console.ReadLine() is { } line)
{
    if (line == "back")
    {
        history.Back();
    }
    else if (line == "forward")
    {
        history.Forward();
    }
    else
    {
        var fields = line.Split('\t');
        history.Navigate(new NavigationState(fields[0], fields.ElementAtOrDefault(1) ?? "", fields.Skip(2).ToArray()));
    }

    var current = history.Current;
    Console.WriteLine(
        $"folder: {current.FolderPath ?? "(none)"}; query: {current.Query}; " +
        $"selected: [{string.Join(", ", current.SelectedFilePaths!)}]; " +
        $"back: {history.CanGoBack}; forward: {history.CanGoForward}");
}
