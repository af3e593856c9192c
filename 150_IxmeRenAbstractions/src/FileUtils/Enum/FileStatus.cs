namespace IxmeRen.Abstractions.FileUtils.Enum;

/// <summary>
/// How reading, or creating, a file went.
/// </summary>
public enum FileStatus
{
    /// <summary>The file was read, or it was missing and was created with the initial value.</summary>
    Success,

    /// <summary>The file or its folder can't be opened or written.</summary>
    AccessDenied,

    /// <summary>The file was read but its content is not of the expected form; it is left as it is.</summary>
    InvalidContent,

    /// <summary>Any other input/output failure.</summary>
    Error
}
