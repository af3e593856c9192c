/*
 * Asynchronously supplies a parser for a file path and text encoding.
 */
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Csv.Interfaces
{
    public interface IParserFactory
    {
        Task<IParser> GetParser(string pathToFile, Encoding encoding);
    }
}
