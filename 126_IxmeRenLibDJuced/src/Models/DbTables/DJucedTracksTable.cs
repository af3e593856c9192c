/*
 * Maps rows of the tracks table; Title comes from the inherited base property.
 */
using SQLite;

namespace IxmeRen.Lib.DJuced.Models.DbTables
{
    [Table("tracks")]
    public class DJucedTracksTable : DJucedItem
    {
        public string Id { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public double Length { get; set; }
        public string Genre { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// Key that playlist Data values are matched against, compared case-sensitively.
        /// </summary>
        public string AbsolutePath { get; set; }
    }
}
