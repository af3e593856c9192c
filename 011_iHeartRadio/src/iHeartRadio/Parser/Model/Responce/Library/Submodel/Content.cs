/*
 * One content item: a numeric id, image path, name, response type and a list of image strings.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Library.Submodel
{
    public class Content
    {
        public int id { get; set; }
        public string imagePath { get; set; }
        public string name { get; set; }
        public string responseType { get; set; }
        /// <summary>
        /// A list of strings that stays null if nothing sets it.
        /// </summary>
        public List<string> roviImages { get; set; }
    }
}
