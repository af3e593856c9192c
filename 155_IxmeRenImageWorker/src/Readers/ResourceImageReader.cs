using System;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Platform;
using IxmeRen.ImageWorker.Interfaces;

namespace IxmeRen.ImageWorker.Readers;

/// <summary>Reads images that the program carries as resources ("avares://..." addresses).</summary>
internal class ResourceImageReader : IImageReader
{
    public Task<string> ReadImageMimeType(string sourcePath) => Task.FromResult(ExtensionMimeType.Of(sourcePath));

    public async Task<byte[]> ReadImage(string sourcePath)
    {
        await using var stream = AssetLoader.Open(new Uri(sourcePath));
        using var memory = new MemoryStream();
        await stream.CopyToAsync(memory);
        return memory.ToArray();
    }
}
