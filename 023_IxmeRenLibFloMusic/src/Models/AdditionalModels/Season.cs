namespace IxmeRen.Lib.FloMusic.Models.AdditionalModels
{
    /// <summary>
    /// Named grouping with an id, as returned by the service.
    /// </summary>
    public class Season
    {
        public int Id { get; set; }
        /// <summary>
        /// Name of the season, e.g. 'FLO BEST PICK'
        /// </summary>
        public string? Name { get; set; }
    }
}
