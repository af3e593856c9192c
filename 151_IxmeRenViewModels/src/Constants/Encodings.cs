using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxmeRen.Abstractions.Models;

namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// The text encodings an imported file can be read with: the ones .NET has built in.
/// </summary>
public static class Encodings
{
    public static IReadOnlyList<IxmeRenEncoding> AllEncodings { get; } = Encoding.GetEncodings()
        .Select(x => new IxmeRenEncoding(x.GetEncoding()))
        .ToList();
}
