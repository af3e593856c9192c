using IxmeRen.Abstractions.FileTypes;

namespace IxmeRen.ViewModels.Models.VMCommandModels;

/// <summary>
/// One file format that a playlist can be exported as, shown as an icon in the export dialog.
/// </summary>
public class ExportFileType
{
    public ExportFileType(IxmeRenFileType fileType, string iconClass)
    {
        FileType = fileType;
        IconClass = iconClass;
    }

    public IxmeRenFileType FileType { get; }

    /// <summary>
    /// Style class that gives the format's icon.
    /// </summary>
    public string IconClass { get; }
}
