/*
 * Saves and loads a window's size, position and maximized flag at a fixed path through
 * DataReadWriter. Loading throws FileNotFoundException when the file does not exist yet, for
 * example on a first run.
 */
using System.IO;
using IxmeRen.Abstractions;
using IxmeRen.ViewModels.Constants;

namespace IxmeRen.Views.Helpers;

internal static class WindowInfoManager
{
    public static void SaveWindowInformation(WindowInfo info) => DataReadWriter.Save(Paths.WindowInfo, info);

    public static WindowInfo LoadWindowInformation()
    {
        if (!File.Exists(Paths.WindowInfo))
            throw new FileNotFoundException(null, Paths.WindowInfo);

        return DataReadWriter.Load<WindowInfo>(Paths.WindowInfo);
    }
}

internal class WindowInfo
{
    public double Width { get; set; }

    public double Height { get; set; }

    public int X { get; set; }

    public int Y { get; set; }

    public bool IsMaximized { get; set; }

    public WindowInfo()
    {
    }

    public WindowInfo(double width, double height, int x, int y)
    {
        Width = width;
        Height = height;
        X = x;
        Y = y;
    }

    /// <summary>
    /// Copies only the size and position; IsMaximized keeps its default of false.
    /// </summary>
    public WindowInfo(WindowInfo info) : this(info.Width, info.Height, info.X, info.Y)
    {
    }
}
