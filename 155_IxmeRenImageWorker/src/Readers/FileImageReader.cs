using System.IO;
using System.Threading.Tasks;
using IxmeRen.ImageWorker.Interfaces;

namespace IxmeRen.ImageWorker.Readers;

/// <summary>Reads images from the file system.</summary>
internal class FileImageReader : IImageReader
{
    public Task<string> ReadImageMimeType(string sourcePath) => Task.FromResult(ExtensionMimeType.Of(sourcePath));

    public Task<byte[]> ReadImage(string sourcePath) => File.ReadAllBytesAsync(sourcePath);
}
