/*
 * Keeps a back/forward navigation history as a list of states with a cursor index. Navigate either
 * rewrites the entry under the cursor or drops every entry after it and appends a new one, while
 * Back and Forward only move the cursor. Each state stored or returned gets its own copy of the
 * selection array.
 */
namespace FileFinder.Core;

public sealed class NavigationHistory
{
    private readonly int _capacity;
    private int _index;
    private readonly List<NavigationState> _states = [];

    public NavigationHistory(NavigationState initialState, int capacity = 100)
    {
        ArgumentNullException.ThrowIfNull(initialState);
        if (capacity < 2)
        {
            throw new ArgumentOutOfRangeException(nameof(capacity));
        }

        _capacity = capacity;
        _states.Add(Copy(initialState));
    }

    public NavigationState Current => Copy(_states[_index]);
    public bool CanGoBack => _index > 0;
    public bool CanGoForward => _index < _states.Count - 1;

    public void UpdateCurrent(NavigationState state)
    {
        ArgumentNullException.ThrowIfNull(state);
        _states[_index] = Copy(state);
    }

    public void Navigate(NavigationState state)
    {
        ArgumentNullException.ThrowIfNull(state);
        var current = _states[_index];

        // The same folder and the exact same query count as one place, so the entry under the
        // cursor is replaced and no new entry is added.
        if (SameFolder(current.FolderPath, state.FolderPath) &&
            string.Equals(current.Query, state.Query, StringComparison.Ordinal))
        {
            UpdateCurrent(state);
            return;
        }

        if (CanGoForward)
        {
            _states.RemoveRange(_index + 1, _states.Count - _index - 1);
        }

        _states.Add(Copy(state));
        // With capacity 3, [A,B,C] and the cursor on C, navigating to D gives [A,B,C,D], then
        // [B,C,D] with the cursor on D at index 2.
        if (_states.Count > _capacity)
        {
            _states.RemoveAt(0);
        }

        _index = _states.Count - 1;
    }

    public NavigationState Back()
    {
        if (CanGoBack)
        {
            _index--;
        }

        return Current;
    }

    public NavigationState Forward()
    {
        if (CanGoForward)
        {
            _index++;
        }

        return Current;
    }

    private static NavigationState Copy(NavigationState state)
        => state with { SelectedFilePaths = state.SelectedFilePaths?.ToArray() ?? [] };

    private static bool SameFolder(string? left, string? right)
    {
        if (left is null || right is null)
        {
            // Two null paths match, but a null path never matches a non-null one.
            return left is null && right is null;
        }

        return string.Equals(Normalize(left), Normalize(right), StringComparison.OrdinalIgnoreCase);
    }

    private static string Normalize(string path)
    {
        try
        {
            return Path.TrimEndingDirectorySeparator(Path.GetFullPath(path));
        }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException)
        {
            // Paths that GetFullPath rejects are compared exactly as given.
            return path;
        }
    }
}
