using System;
using IxmeRen.ImageWorker.Interfaces;
using IxmeRen.ImageWorker.Readers;

namespace IxmeRen.ImageWorker.Factories;

/// <summary>
/// Picks the reader by the source path's scheme: web addresses are downloaded, "avares://" addresses are read from
/// the program's resources, anything else is a file path.
/// </summary>
public class ImageReaderFactory : IImageReaderFactory
{
    private static readonly IImageReader WebReader = new WebImageReader();
    private static readonly IImageReader ResourceReader = new ResourceImageReader();
    private static readonly IImageReader FileReader = new FileImageReader();

    public IImageReader GetReader(string sourcePath)
    {
        if (sourcePath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
            sourcePath.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            return WebReader;

        return sourcePath.StartsWith("avares://", StringComparison.OrdinalIgnoreCase) ? ResourceReader : FileReader;
    }
}
