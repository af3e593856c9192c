namespace IxmeRen.Lib.Spinrilla.Models
{
    public class SpinrillaTrack
    {
        public string? Id { get; set; }
        public string? Title { get; set; }
        public string? Artist { get; set; }
    }
}
