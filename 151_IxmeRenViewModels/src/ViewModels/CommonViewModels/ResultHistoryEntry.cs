using System;
using System.Collections.Generic;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One transferred item (a playlist, album or artist) as the history keeps it (Paths.TransferHistory): where it went
/// and its tracks found (and written), not found, ignored and failed (found, but the destination didn't take them).
/// </summary>
public class ResultHistoryEntry
{
    public string Name { get; set; } = string.Empty;

    public string Source { get; set; } = string.Empty;

    public string Destination { get; set; } = string.Empty;

    /// <summary>
    /// The destination's playlist: its title, id and address (a DJ program's file).
    /// </summary>
    public string TargetName { get; set; } = string.Empty;

    public string TargetId { get; set; } = string.Empty;

    public string TargetUrl { get; set; } = string.Empty;

    public DateTime Date { get; set; }

    public List<ResultTrack> Found { get; set; } = new();

    public List<ResultTrack> NotFound { get; set; } = new();

    public List<ResultTrack> Ignored { get; set; } = new();

    public List<ResultTrack> Failed { get; set; } = new();
}
