using System;
using System.IO;
using IxmeRen.Abstractions.FileUtils.Enum;

namespace IxmeRen.Abstractions.FileUtils.FileCreators;

/// <summary>
/// Reads a file, or creates it (with its folder) holding an initial value when it is missing.
/// </summary>
public abstract class FileCreatorBase<T>
{
    protected abstract string Serialize(T value);

    /// <summary>
    /// Throws FormatException when the text is not of the expected form.
    /// </summary>
    protected abstract T Deserialize(string text);

    /// <summary>
    /// An existing file is read and left as it is; a missing one is written with the initial value,
    /// which is then returned. Failures are reported through the status, never thrown.
    /// </summary>
    public FileResult<T> ReadOrCreateFileWithInitialValue(string path, T initialValue)
    {
        try
        {
            if (File.Exists(path))
            {
                return new FileResult<T>(FileStatus.Success, Deserialize(File.ReadAllText(path)));
            }

            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            File.WriteAllText(path, Serialize(initialValue));
            return new FileResult<T>(FileStatus.Success, initialValue);
        }
        catch (UnauthorizedAccessException)
        {
            return new FileResult<T>(FileStatus.AccessDenied);
        }
        catch (FormatException)
        {
            return new FileResult<T>(FileStatus.InvalidContent);
        }
        catch (Exception e) when (e is IOException or ArgumentException or NotSupportedException)
        {
            return new FileResult<T>(FileStatus.Error);
        }
    }
}
