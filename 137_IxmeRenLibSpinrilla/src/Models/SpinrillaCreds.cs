/*
 * Mutable holder for two optional token strings, both null until assigned.
 */
namespace IxmeRen.Lib.Spinrilla.Models
{
    public class SpinrillaCreds
    {
        public string? AuthToken { get; set; }
        public string? RefreshToken { get; set; }
    }
}
