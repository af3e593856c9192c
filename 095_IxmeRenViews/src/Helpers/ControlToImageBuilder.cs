/*
 * Saves visuals as PNG files at a path the user picks. BuildImageAsync renders a laid-out control
 * into an in-memory bitmap first and only then asks for the destination.
 * DownloadImageFromEmbeddedResourceAsync asks for the path first and copies a bundled asset byte
 * for byte. Both offer only PNG in the save dialog, return quietly if the user gives no path, and
 * log rather than rethrow failures after their argument checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Layout;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Helper.Files;

namespace IxmeRen.Views.Helpers;

public static class ControlToImageBuilder
{
    /// <summary>
    /// File types offered by the save dialog; both methods pass this list, so PNG is the only
    /// choice.
    /// </summary>
    private static readonly List<IxmeRenFileType> SupportedExtensions = new()
    {
        IxmeRenFileTypes.Png
    };

    public static async Task BuildImageAsync(Layoutable control, string fileName)
    {
        // This check sits outside the try block, so a null control reaches the caller as an
        // exception instead of being logged.
        if (control == null)
        {
            throw new ArgumentNullException(nameof(control));
        }

        try
        {
            // The pixel size truncates the current bounds, e.g. 200.7 by 100.2 becomes 200 by 100
            // pixels at 96 DPI, so the control must already be measured and arranged or the bitmap
            // is empty.
            var renderTargetBitmap = new RenderTargetBitmap(new PixelSize((int)control.Bounds.Width, (int)control.Bounds.Height), new Vector(96, 96));
            renderTargetBitmap.Render(control);

            await using var ms = new MemoryStream();
            renderTargetBitmap.Save(ms);

            // Rewinds the stream after saving; ToArray below returns the whole buffer whatever the
            // position.
            ms.Seek(0, SeekOrigin.Begin);

            var file = await FilesProvider.SelectSaveFilePath(fileName, SupportedExtensions);

            if (!string.IsNullOrEmpty(file))
            {
                await File.WriteAllBytesAsync(file, ms.ToArray());
            }
        }
        catch (Exception ex)
        {
            IxmeRenLogger.Logger.LogException(ex);
        }
    }

    public static async Task DownloadImageFromEmbeddedResourceAsync(string resourceUri, string fileName)
    {
        if (string.IsNullOrWhiteSpace(resourceUri))
        {
            throw new ArgumentNullException(nameof(resourceUri));
        }

        if (string.IsNullOrWhiteSpace(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        try
        {
            // Asking for the path before opening the asset means a cancelled dialog never touches
            // the resource.
            var file = await FilesProvider.SelectSaveFilePath(fileName, SupportedExtensions);

            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }

            await using var resourceStream = AssetLoader.Open(new Uri(resourceUri));
            
            if (resourceStream is null)
            {
                throw new FileNotFoundException("Resource not found: " + resourceUri);
            }
            
            // FileMode.Create truncates an existing file, so a chosen file is fully replaced.
            await using var fileStream = new FileStream(file, FileMode.Create, FileAccess.Write);

            await resourceStream.CopyToAsync(fileStream);
        }
        catch (Exception ex)
        {
            IxmeRenLogger.Logger.LogException(ex);
        }
    }
}
