// Stand-in for the "Csv" package (no registry here serves it): one record read from a CSV text.
namespace Csv
{
    public interface ICsvLine
    {
        /// <summary>The header line's names, shared by every record of a text.</summary>
        string[] Headers { get; }

        /// <summary>The record's fields, unquoted, as many as the record holds.</summary>
        string[] Values { get; }

        /// <summary>The record as it stands in the text.</summary>
        string Raw { get; }

        /// <summary>The field under the named header.</summary>
        string this[string name] { get; }
    }
}
