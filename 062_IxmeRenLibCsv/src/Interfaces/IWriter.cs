/*
 * Asynchronously writes a list of track models to a file path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Interfaces
{
    public interface IWriter
    {
        Task WriteInFile(string pathToFile, List<TrackModel> tracks);
    }
}
