using System.Text;

namespace IxmeRen.Abstractions.Models;

/// <summary>
/// A text encoding that the user can pick for an imported file, shown by its web name.
/// </summary>
public class IxmeRenEncoding
{
    public IxmeRenEncoding(Encoding encoding)
    {
        Encoding = encoding;
    }

    public Encoding Encoding { get; }

    public string WebName => Encoding.WebName;
}
