namespace IxmeRen.ImageWorker.Interfaces;

/// <summary>Gives the reader that can read a source path.</summary>
public interface IImageReaderFactory
{
    IImageReader GetReader(string sourcePath);
}
