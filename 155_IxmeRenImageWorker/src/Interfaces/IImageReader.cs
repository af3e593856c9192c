using System.Threading.Tasks;

namespace IxmeRen.ImageWorker.Interfaces;

/// <summary>Reads an image from where its source path points.</summary>
public interface IImageReader
{
    /// <summary>The image's type as a lower-case file extension with its dot (".png", ".svg", ...).</summary>
    Task<string> ReadImageMimeType(string sourcePath);

    /// <summary>The image's bytes.</summary>
    Task<byte[]> ReadImage(string sourcePath);
}
