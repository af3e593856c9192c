namespace IxmeRen.ViewModels.ViewModels.ContactSupport;

/// <summary>
/// A file attached to a support letter.
/// </summary>
public class AttachedFile
{
    public AttachedFile(string path)
    {
        Path = path;
    }

    public string Path { get; }

    public string FileName => System.IO.Path.GetFileName(Path);
}
