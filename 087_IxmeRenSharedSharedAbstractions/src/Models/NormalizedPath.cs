/*
 * Pairs a path with its normalized form; PathHelper.NormalizePath builds it and the relative-path
 * checks read Normalized.
 */
namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class NormalizedPath
    {
        public string Original { get; }
        public string Normalized { get; }

        public NormalizedPath(string original, string normalized)
        {
            Original = original;
            Normalized = normalized;
        }
    }
}
