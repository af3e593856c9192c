namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Mood or theme tag with an id and a name.
    /// </summary>
    public class Category
    {
        public int Id { get; set; }
        /// <summary>
        /// Name of the category, e.g. Cute-y-Bright (귀엽고 밝아요)
        /// </summary>
        public string? Name { get; set; }
    }
}
