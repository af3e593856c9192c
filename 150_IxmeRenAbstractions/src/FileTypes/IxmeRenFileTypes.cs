/*
 * Shared file types for dialogs; Png offers the one extension png.
 */
namespace IxmeRen.Abstractions.FileTypes;

public static class IxmeRenFileTypes
{
    public static readonly IxmeRenFileType Png = new("PNG image", "png");
}
