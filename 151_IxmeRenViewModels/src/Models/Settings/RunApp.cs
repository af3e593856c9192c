using System;
using System.Collections.Generic;

namespace IxmeRen.ViewModels.Models.Settings;

/// <summary>
/// How the program has been started: the first start, the count of starts, the version that ran last and
/// the declined discounts.
/// </summary>
public class RunApp
{
    public DateTime FirstRun { get; set; } = DateTime.Now;

    public int RunsCount { get; set; }

    /// <summary>
    /// The version that ran last: another one means that the program was updated since (null before the first start).
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// The codes of the discounts that the user declined: they are not offered again.
    /// </summary>
    public List<string> DeclinedDiscounts { get; set; } = new();

    /// <summary>
    /// Whether the program starts with the system to run the automatic syncs in the background.
    /// </summary>
    public bool StartWithSystem { get; set; }
}
