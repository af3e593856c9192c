namespace Base.Parser.Entities
{
    /// <summary>
    /// Artist in the shared entity model.
    /// </summary>
    public class Artist
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
