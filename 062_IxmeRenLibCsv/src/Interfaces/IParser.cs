/*
 * Parses a file into track models and returns the failing lines as a separate list of exceptions.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Interfaces
{
    public interface IParser
    {
        (List<TrackModel> tracks, IList<System.Exception> failedLines) ParseFile();
    }
}
