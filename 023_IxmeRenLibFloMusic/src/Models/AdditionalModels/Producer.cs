namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Producer reference holding only an id and a name.
    /// </summary>
    public class Producer
    {
        public int Id { get; set; }
        /// <summary>
        /// Name of the producer
        /// </summary>
        public string? Name { get; set; }
    }
}
