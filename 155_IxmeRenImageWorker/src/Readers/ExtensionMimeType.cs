using System;
using System.IO;

namespace IxmeRen.ImageWorker.Readers;

internal static class ExtensionMimeType
{
    /// <summary>The path's extension, lower case with its dot, ignoring a query or fragment.</summary>
    public static string Of(string sourcePath)
    {
        var path = sourcePath;
        if (Uri.TryCreate(sourcePath, UriKind.Absolute, out var uri) && !uri.IsFile)
            path = uri.AbsolutePath;

        return Path.GetExtension(path).ToLowerInvariant();
    }
}
