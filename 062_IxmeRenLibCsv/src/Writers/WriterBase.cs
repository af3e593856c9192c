/*
 * Base for writers that keeps the lines read from the source file, from which the writers take
 * their header, and leaves WriteInFile to subclasses.
 */
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Csv.Writers;

public abstract class WriterBase : IWriter
{
    protected WriterBase(IEnumerable<string> dataFromFile)
    {
        DataFromFile = dataFromFile;
    }

    protected IEnumerable<string> DataFromFile { get; }

    public abstract Task WriteInFile(string pathToFile, List<TrackModel> tracks);
}
