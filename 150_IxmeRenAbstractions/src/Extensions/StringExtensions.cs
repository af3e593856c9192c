using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace IxmeRen.Abstractions.Extensions;

public static class StringExtensions
{
    private static readonly Regex Whitespace = new(@"\s+", RegexOptions.Compiled);

    /// <summary>
    /// Trims the text and makes each run of whitespace (line breaks, tabs, spaces) one space.
    /// </summary>
    public static string RemoveWhitespace(this string text)
        => text == null ? null : Whitespace.Replace(text, " ").Trim();

    /// <summary>
    /// The address with https: "http://x" and protocol-relative "//x" both become "https://x".
    /// </summary>
    public static string ToHttps(this string url)
    {
        if (string.IsNullOrEmpty(url))
            return url;
        if (url.StartsWith("//", StringComparison.Ordinal))
            return "https:" + url;
        if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            return "https://" + url.Substring("http://".Length);
        return url;
    }

    /// <summary>
    /// Opens the address in the system's browser.
    /// </summary>
    public static void OpenUrl(this string url)
    {
        if (OperatingSystem.IsWindows())
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
        else
        {
            Process.Start(OperatingSystem.IsMacOS() ? "open" : "xdg-open", url);
        }
    }

    /// <summary>
    /// True when a file can be created in the folder (a test file is written and deleted).
    /// </summary>
    public static bool IsDirectoryWritable(this string directory)
    {
        try
        {
            var testFile = Path.Combine(directory, Path.GetRandomFileName());
            using (File.Create(testFile, 1, FileOptions.DeleteOnClose))
            {
            }

            return true;
        }
        catch (Exception e) when (e is UnauthorizedAccessException or IOException or ArgumentException
                                      or NotSupportedException)
        {
            return false;
        }
    }

    /// <summary>
    /// The lines of the file at this path that hold more than whitespace.
    /// </summary>
    public static async Task<string[]> ReadAllLinesWithoutEmptyAsync(this string path, Encoding encoding)
    {
        var lines = await File.ReadAllLinesAsync(path, encoding).ConfigureAwait(false);
        return lines.Where(line => !string.IsNullOrWhiteSpace(line)).ToArray();
    }
}
