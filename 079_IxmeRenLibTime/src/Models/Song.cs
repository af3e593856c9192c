namespace IxmeRen.Lib.Time.Models
{
    /// <summary>
    /// One song of a playlist page: title and artist from the page, the rest from the catalogue.
    /// </summary>
    public class Song
    {
        public Song(string name, string author)
        {
            Name = name;
            Author = author;
        }

        public string Name { get; set; }
        public string Author { get; set; }
        public string Album { get; set; }
        public string Duration { get; set; }
        public string Genre { get; set; }
    }
}
