/*
 * One parsed chunk: its tag, its data length, and either its converted data or its nested
 * children.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.SeratoDj.Models;

public class Chunk
{
    public string? RawData { get; set; }
    public uint Length { get; set; }
    public string Tag { get; set; } = null!;
    public List<Chunk> Children { get; set; } = null!;
}
