using IxmeRen.Abstractions.FileUtils.Enum;

namespace IxmeRen.Abstractions.FileUtils;

/// <summary>
/// The outcome of reading or creating a file: its status and, on success, the value it holds.
/// </summary>
public class FileResult<T>
{
    public FileResult(FileStatus status, T data = default)
    {
        Status = status;
        Data = data;
    }

    public FileStatus Status { get; }

    /// <summary>
    /// The value read or written; default unless Status is Success.
    /// </summary>
    public T Data { get; }
}
