/*
 * Library listing: hits of the Library submodel Hit type, a total count and a duration.
 */
using System.Collections.Generic;
using iHeartRadio.Parser.Model.Responce.Library.Submodel;

namespace iHeartRadio.Parser.Model.Responce.Library
{
    public class LibraryResponceDTO
    {
        public int duration { get; set; }
        public int total { get; set; }
        public List<Hit> hits { get; set; }
    }
}
