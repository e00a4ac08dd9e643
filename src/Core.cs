/*
 * Defines the immutable records used by a file search. A request carries a folder, a query and a
 * cap on file results. Results are per folder and per file, a snapshot holds lists, counters and
 * status flags, and a navigation state holds an optional folder, query and selected file paths.
 */
global using System;
global using System.Collections.Concurrent;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using System.Text.RegularExpressions;

namespace FileFinder.Core;

/// <summary>
/// MaxFileResults defaults to 5000 when a caller omits it.
/// </summary>
public sealed record SearchRequest(string FolderPath, string Query, int MaxFileResults = 5000);

public sealed record FolderResult(string Path, string Name, long MatchingFiles, long MatchingFolders, bool NameMatches);

public sealed record FileResult(string Path, string Name, string DirectoryPath, long Size, DateTime LastWriteTimeUtc);

public sealed record SearchSnapshot(
    IReadOnlyList<FolderResult> Folders,
    IReadOnlyList<FileResult> Files,
    long MatchedFiles,
    long MatchedFolders,
    long ScannedEntries,
    long SkippedFolders,
    bool IsComplete,
    bool IsTruncated,
    string? Error);

public sealed record NavigationState(string? FolderPath, string Query, IReadOnlyList<string>? SelectedFilePaths);
