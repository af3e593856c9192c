using System.Collections.Generic;

namespace IxmeRen.Abstractions.FileTypes;

/// <summary>
/// A kind of file that a file dialog offers: a name and its extensions, without dots.
/// </summary>
public class IxmeRenFileType
{
    public IxmeRenFileType(string name, params string[] extensions)
    {
        Name = name;
        Extensions = extensions;
    }

    public string Name { get; }

    public IReadOnlyList<string> Extensions { get; }
}
