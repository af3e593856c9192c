using System.Collections.Generic;

namespace IxmeRen.Lib.SamsungMusic.Models.JsonModels;

/// <summary>
/// The content of a Samsung Music .smpl playlist file (camel-case keys: name, version, sortBy, members).
/// </summary>
public class SmplFileModel
{
    public string Name { get; set; }
    public int Version { get; set; }
    public int SortBy { get; set; }
    public List<SamsungTrack> Members { get; set; }
}
