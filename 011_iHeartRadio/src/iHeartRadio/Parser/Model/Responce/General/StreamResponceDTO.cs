/*
 * Stream lookup result: items with their addresses, skip counts and a duration.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.General
{
    public class StreamResponceDTO
    {
        public int duration { get; set; }
        public List<StreamItem> items { get; set; }
        public Skips skips { get; set; }
    }
}
