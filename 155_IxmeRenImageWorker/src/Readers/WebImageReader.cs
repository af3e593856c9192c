using System;
using System.Net.Http;
using System.Threading.Tasks;
using IxmeRen.ImageWorker.Interfaces;

namespace IxmeRen.ImageWorker.Readers;

/// <summary>Downloads images from web addresses.</summary>
internal class WebImageReader : IImageReader
{
    private static readonly HttpClient Client = new() { Timeout = TimeSpan.FromSeconds(30) };

    /// <summary>The address's extension (empty when it has none); downloaded images are decoded by their bytes.</summary>
    public Task<string> ReadImageMimeType(string sourcePath) => Task.FromResult(ExtensionMimeType.Of(sourcePath));

    public Task<byte[]> ReadImage(string sourcePath) => Client.GetByteArrayAsync(sourcePath);
}
