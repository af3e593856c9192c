using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Abstractions.Interfaces;

/// <summary>
/// Reads the playlists that a file on disk holds.
/// </summary>
public interface IFileParser<T>
{
    Task<List<T>> Parse(string path, Encoding encoding);
}
