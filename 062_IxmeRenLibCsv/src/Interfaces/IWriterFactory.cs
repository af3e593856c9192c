/*
 * Asynchronously supplies a writer for a file path and text encoding.
 */
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Csv.Interfaces
{
    public interface IWriterFactory
    {
        Task<IWriter> GetWriter(string pathToFile, Encoding encoding);
    }
}
