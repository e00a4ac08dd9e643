/*
 * Tests the back and forward history of navigation states. A history starts with one current
 * entry. Navigate adds an entry unless the folder and query match the current one. Back and
 * Forward move between entries, and a capacity limits how many entries are kept. Each test builds
 * its own history, so no state is shared between tests.
 */
using System;
using Xunit;

namespace FileFinder.Core.Tests;

public sealed class NavigationHistoryTests
{
    /// <summary>
    /// Builds a state with no selection; the history stores that null selection as an empty list,
    /// as the last test checks.
    /// </summary>
    private static NavigationState At(string folder, string query = "") => new(folder, query, null);

    [Fact]
    public void BackAndForward_MoveBetweenEntries()
    {
        var history = new NavigationHistory(At("/a"));
        history.Navigate(At("/b"));
        Assert.True(history.CanGoBack);
        Assert.False(history.CanGoForward);

        Assert.Equal("/a", history.Back().FolderPath);
        Assert.False(history.CanGoBack);
        Assert.True(history.CanGoForward);
        Assert.Equal("/b", history.Forward().FolderPath);
    }

    /// <summary>
    /// The expected folders are compared after trailing slashes, ".." segments and letter case are
    /// normalized, so the first three rows replace the current entry and leave nothing to go back
    /// to, while the query is compared case-sensitively, so "Q" against "q" adds an entry.
    /// </summary>
    [Theory]
    [InlineData("/a/b/", "q", false)]
    [InlineData("/a/c/../b", "q", false)]
    [InlineData("/A/B", "q", false)]
    [InlineData("/a/b", "Q", true)]
    public void Navigate_SameFolderAndQueryReplacesCurrent(string folder, string query, bool addsEntry)
    {
        var history = new NavigationHistory(At("/a/b", "q"));

        // Whether the entry is replaced or added, Current ends up holding this new selection.
        history.Navigate(new NavigationState(folder, query, ["x.txt"]));

        Assert.Equal(addsEntry, history.CanGoBack);
        Assert.Equal(["x.txt"], history.Current.SelectedFilePaths!);
    }

    [Fact]
    public void Navigate_AfterBackDropsForwardEntries()
    {
        var history = new NavigationHistory(At("/a"));
        history.Navigate(At("/b"));
        history.Back();

        // Navigating after Back discards /b, so the history becomes /a, /c.
        history.Navigate(At("/c"));

        Assert.False(history.CanGoForward);
        Assert.Equal("/a", history.Back().FolderPath);
    }

    [Fact]
    public void Navigate_WhenFullDropsOldest()
    {
        // With capacity 2, adding /c evicts /a, so the history holds /b, /c and Back succeeds only
        // once.
        var history = new NavigationHistory(At("/a"), capacity: 2);
        history.Navigate(At("/b"));
        history.Navigate(At("/c"));

        Assert.Equal("/b", history.Back().FolderPath);
        Assert.False(history.CanGoBack);
        Assert.Equal("/c", history.Forward().FolderPath);
    }

    [Fact]
    public void Constructor_RejectsCapacityBelowTwo()
        => Assert.Throws<ArgumentOutOfRangeException>(() => new NavigationHistory(At("/a"), capacity: 1));

    [Fact]
    public void Selection_IsStoredAsCopyAndNullBecomesEmpty()
    {
        string[] selection = ["x.txt"];
        var history = new NavigationHistory(new NavigationState("/a", "", selection));
        // Changing the caller's array after construction must not change the stored state.
        selection[0] = "y.txt";
        Assert.Equal(["x.txt"], history.Current.SelectedFilePaths!);

        history.UpdateCurrent(At("/a"));
        Assert.Empty(history.Current.SelectedFilePaths!);
    }
}
