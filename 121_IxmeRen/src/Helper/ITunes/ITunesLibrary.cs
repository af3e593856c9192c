/*
 * Declares one asynchronous method that turns an XML file location into a list of ITunesPlayList.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading.Tasks;

namespace IxmeRen.Helper.ITunes
{
    public interface ITunesLibrary
    {
        Task<List<ITunesPlayList>> Parse(string xmlFileLocation);
    }
}
