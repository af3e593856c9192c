/*
 * A parsed chunk together with the buffer offset where the next chunk starts.
 */
namespace IxmeRen.Lib.SeratoDj.Models;

public class ChunkNode
{
    public Chunk Chunk { get; set; } = null!;
    public int Next { get; set; }
}
