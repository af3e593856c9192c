/*
 * An Avalonia Image that loads its picture in the background from a path or URL, falls back to a
 * second source, and rescales the result to a requested size. A throttled reactive subscription on
 * the source, size, visibility and enabled properties triggers rendering. Each trigger cancels the
 * previous token before a new load starts on the UI thread. Loading branches by source: HTTP
 * images are downloaded, re-encoded into a file in the image cache directory and recorded in
 * ImageCache; PNGs are decoded and resized with SkiaSharp; SVGs are rasterised from assets.
 * UrlsInWork lets concurrent loads of the same source await one shared TaskCompletionSource.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Threading;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ImageWorker.Factories;
using IxmeRen.ImageWorker.Interfaces;
using IxmeRen.Shared.Sentry.Extensions;
using ReactiveUI;
using Sentry;
using Svg.Skia;
using IxmeRen.ImageWorker.Exceptions;
using SkiaSharp;
using System.Linq;
using IxmeRen.Shared.SharedAbstractions.Extensions;
using static IxmeRen.Shared.Sentry.IxmeRenLogger;
using IxmeRen.ViewModels.Constants;

namespace IxmeRen.Views.Controls;

public class AsyncImage : Image
{
    /// <summary>
    /// Upper bound passed to SubscribeAsyncConcurrent for how many RenderImage calls may run at
    /// once.
    /// </summary>
    private const    int                                      MaxConcurrency = 3;
    /// <summary>
    /// Maps a source path to the completion source of the HTTP load running for it; entries are
    /// added in GetHttpImageAsync and removed in the finally block of GetImageFromSourceAsync.
    /// </summary>
    private static readonly ConcurrentDictionary<string, TaskCompletionSource<IImage?>> UrlsInWork = new();
    /// <summary>
    /// Keeps the cached file names alive while ImageCache holds them through weak references.
    /// </summary>
    internal static readonly ConcurrentDictionary<string, string> CachedFileNames = new();
    private readonly IImageReaderFactory                      _imageReaderFactory;

    /// <summary>
    /// Token source of the latest render; it is replaced on each trigger so older renders see
    /// cancellation and skip SetSource.
    /// </summary>
    private CancellationTokenSource? _tokenSource;

    public static readonly StyledProperty<string?> AsyncSourceProperty =
        AvaloniaProperty.Register<AsyncImage, string?>(nameof(AsyncSource));

    public static readonly StyledProperty<string?> FallbackSourceProperty =
        AvaloniaProperty.Register<AsyncImage, string?>(nameof(FallbackSource));

    public static readonly StyledProperty<double> RescaleToHeightProperty =
        AvaloniaProperty.Register<AsyncImage, double>(nameof(RescaleToHeight));

    public static readonly StyledProperty<double> RescaleToWidthProperty =
        AvaloniaProperty.Register<AsyncImage, double>(nameof(RescaleToWidth));

    /// <summary>
    /// Source path of the image now shown; RenderImage compares it to skip reloading the same
    /// picture at the same size.
    /// </summary>
    private string? _currentSource;

    public string? AsyncSource
    {
        get => GetValue(AsyncSourceProperty);
        set => SetValue(AsyncSourceProperty, value);
    }

    public string? FallbackSource
    {
        get => GetValue(FallbackSourceProperty);
        set => SetValue(FallbackSourceProperty, value);
    }

    public double RescaleToHeight
    {
        get => GetValue(RescaleToHeightProperty);
        set => SetValue(RescaleToHeightProperty, value);
    }

    public double RescaleToWidth
    {
        get => GetValue(RescaleToWidthProperty);
        set => SetValue(RescaleToWidthProperty, value);
    }

    public AsyncImage()
    {
        _imageReaderFactory              = new ImageReaderFactory();

        // Skip(1) drops the value emitted on subscription, Throttle waits for 0.2 s of quiet so a
        // burst of property changes yields one render, and DistinctUntilChanged drops repeats of
        // the same combined tuple.
        this
            .WhenAnyValue(x => x.AsyncSource,
                x => x.FallbackSource,
                x => x.RescaleToHeight,
                x => x.RescaleToWidth,
                x => x.IsVisible,
                x => x.IsEnabled)
            .Skip(1)
            .Throttle(TimeSpan.FromSeconds(0.2), RxApp.TaskpoolScheduler)
            .ObserveOn(RxApp.MainThreadScheduler)
            .DistinctUntilChanged()
            .SubscribeAsyncConcurrent(RenderImage, MaxConcurrency);
    }

    static AsyncImage()
    {
        // Runs once before first use, so the cache directory exists before any download writes
        // into it.
        Directory.CreateDirectory(Paths.ImageCacheDirectory);
    }

    private async Task RenderImage()
    {
        // Cancelling before the swap stops a render still in flight from writing Source once a
        // newer one starts.
        _tokenSource?.Cancel();
        var newTokenSource = new CancellationTokenSource();
        _tokenSource = newTokenSource; 
        // The token comes from the local newTokenSource, not the field, so this render keeps its
        // own token even if a later trigger replaces _tokenSource.
        await Dispatcher.UIThread.InvokeAsync(() => RenderImage(newTokenSource.Token)).ConfigureAwait(false);
    }

    private async Task RenderImage(CancellationToken cancellationToken)
    {
        //there is a chance that we are not enabled but our source changed
        if (!IsEnabled || !IsVisible) return;
        
        var sourcePath             = AsyncSource;
        var fallbackSource         = FallbackSource;
        var currentSource          = _currentSource;
        var image                  = Source;
        // Explicit rescale values win; otherwise the control's Height and Width are used, which
        // are NaN when unset and send the render down the clearing branch below.
        var rescaleToHeight        = IsValidMeasurement(RescaleToHeight)? RescaleToHeight : Height;
        var rescaleToWidth         = IsValidMeasurement(RescaleToWidth)? RescaleToWidth : Width;
        // For example, a null AsyncSource with a FallbackSource set loads the fallback directly.
        var sourcePathToLoad       = !string.IsNullOrEmpty(sourcePath) ? sourcePath : fallbackSource;
        
        // Sizes must match the requested values exactly; for example, a 64×64 image already loaded
        // from the same path with 64×64 requested returns here.
        if ((currentSource == sourcePathToLoad) && (image != null) && (image.Size.Height.CompareTo(rescaleToHeight) == 0) && image.Size.Width.CompareTo(rescaleToWidth) == 0)
        {
            // in this case we do nothing because we already are on desired state 
            return;
        }

        //something is wrong with source, let's clear our image
        if (string.IsNullOrEmpty(sourcePathToLoad) || !IsValidMeasurement(rescaleToHeight) || !IsValidMeasurement(rescaleToWidth))
        {
            // The image is cleared only while this render is still current, so a stale render
            // cannot blank an image set by a newer one.
            if (cancellationToken.IsCancellationRequested == false) 
                SetSource(null, null);

            return;
        }

        try
        {
            // Decoding and resizing run on the thread pool; fallbackSource may still be null here,
            // and the called method checks it with IsNullOrEmpty.
            var newImage = await Task.Run(() => GetImageFromSourceAsync(sourcePathToLoad, fallbackSource!, rescaleToHeight, rescaleToWidth, cancellationToken), cancellationToken);
            if (cancellationToken.IsCancellationRequested == false)
                SetSource(newImage!, sourcePathToLoad);
        }
        catch (OperationCanceledException)
        {
            //do nothing, it is fine
        }
        catch (Exception e)
        {
            // Other failures are reported to Sentry with both paths attached, and the previous
            // image stays shown.
            e.ToSentryEvent()
                .WithAdditionalInfo("SourcePath", sourcePathToLoad)
                .WithAdditionalInfo("FallBackSource", fallbackSource)
                .LogEvent();
        }
    }

    private bool IsValidMeasurement(double measurement)
    {
        // Rejects NaN, infinities, zero and negatives; for example, an unset Width (NaN) or a
        // collapsed 0 fails.
        return double.IsFinite(measurement) && measurement > 0;
    }

    private void SetSource(IImage? image, string? source)
    {
        Source         = image;
        _currentSource = source;
    }

    /// <summary>
    /// Tries the main path first and loads the fallback only when that returns null, using the same
    /// size and token.
    /// </summary>
    private async Task<IImage?> GetImageFromSourceAsync(string sourcePath, string fallbackPath, double height, double width, CancellationToken cancellationToken)
    {
        var image = await GetImageFromSourceAsync(sourcePath, height, width, cancellationToken);
        if (image == null && !string.IsNullOrEmpty(fallbackPath))
        {
            image = await GetImageFromSourceAsync(fallbackPath, height, width, cancellationToken);
        }

        return image;
    }

    private async Task<IImage?> GetImageFromSourceAsync(string sourcePath, double rescaleToHeight, double rescaleToWidth, CancellationToken cancellationToken)
    {
        var mimeType = string.Empty;
        var reader   = _imageReaderFactory.GetReader(sourcePath);

        // A NaN width is replaced by the height, giving a square target.
        if (double.IsNaN(rescaleToWidth))
            rescaleToWidth = rescaleToHeight;

        // If another load of the same source is in progress, its result is awaited instead of
        // starting a second one.
        if (UrlsInWork.TryGetValue(sourcePath, out var tcs))
        {
            var res = await tcs.Task;
            return res;
        }

        try
        {
            // mimeType is filled before branching so the failure log below can name it.
            mimeType = await reader.ReadImageMimeType(sourcePath);

            // Any path starting with "http", https included, takes the download-and-cache route
            // whatever its type.
            if (sourcePath.StartsWith("http"))
            {
                return await GetHttpImageAsync(sourcePath, rescaleToWidth, rescaleToHeight, reader, cancellationToken);
            }
            
            if (mimeType == ".png")
            {
                return await GetPngImageAsync(sourcePath, rescaleToWidth, rescaleToHeight, reader, cancellationToken);
            }

            if (mimeType == ".svg") 
                return await GetSvgImageAsync(sourcePath, rescaleToWidth, rescaleToHeight);

            // Types other than .png and .svg fall into the catch below, are logged and yield null.
            throw new NotSupportedException();
        }
        catch(OperationCanceledException)
        {
            // Cancellation is rethrown so RenderImage can ignore it instead of logging it as a
            // load failure.
            throw;
        }
        catch (Exception e)
        {
            // Other errors are logged as a LoadImageException wrapping the cause; returning null
            // lets the caller try the fallback.
            new LoadImageException($"Failed loading {mimeType} image by {reader.GetType().Name} reader(Source: {sourcePath})", e).LogException();
            return null;
        }
        finally
        {
            // Runs for every branch, so the next request for this source starts fresh.
            UrlsInWork.TryRemove(sourcePath, out _);
        }
    }

    private async Task<Bitmap?> GetPngImageAsync(string sourcePath, double rescaleToWidth, double rescaleToHeight, IImageReader reader,
        CancellationToken cancellationToken)
    {
        var src = await reader.ReadImage(sourcePath);
        // SKBitmap.Decode returns null for undecodable data; the decoded bitmap is disposed once
        // UniformResize has drawn it.
        var srcBitmap = SKBitmap.Decode(src);
        try
        {
            return await UniformResize(new Size(rescaleToWidth, rescaleToHeight), srcBitmap, cancellationToken);
        }
        finally
        {
            srcBitmap?.Dispose();
        }
    }

    private async Task<IImage?> GetHttpImageAsync(string sourcePath, double rescaleToWidth, double rescaleToHeight, IImageReader reader, CancellationToken cancellationToken)
    {
        // On a cache hit, the file is decoded from disk if it still exists; a NaN height loads it
        // at native size.
        if (ImageCache.TryGetCachedValue(sourcePath, out var imageFileName))
        {
            var fileName = Path.Combine(Paths.ImageCacheDirectory, imageFileName!);
            if (File.Exists(fileName))
            {
                return double.IsNaN(rescaleToHeight) ?  new Bitmap(fileName) : await GetBitmapFromFileAsync(fileName, rescaleToWidth, rescaleToHeight, cancellationToken);   
            }
            // A stale entry whose file is gone is dropped, and the image is downloaded again.
            ImageCache.TryRemove(sourcePath, out _);
        }

        var tcs = new TaskCompletionSource<IImage?>();
        // Registers this download so parallel loads of the same URL await tcs.
        UrlsInWork.TryAdd(sourcePath, tcs);

        try
        {
            var fileBytes = await reader.ReadImage(sourcePath);
            // A random GUID name keeps two downloads from sharing a file.
            var newFileName  = Guid.NewGuid().ToString();
            var newPath = Path.Combine(Paths.ImageCacheDirectory, newFileName);
            // SaveImage returns false when the bytes do not decode; any waiters then receive null.
            if (!SaveImage(fileBytes, newPath))
            {
                tcs.TrySetResult(null);
                return null;
            }
                
            CachedFileNames[sourcePath] = newFileName;
            ImageCache[sourcePath] = new WeakReference<string>(newFileName);
            var bitmap = await GetBitmapFromFileAsync(newPath, rescaleToWidth, rescaleToHeight, cancellationToken);
            tcs.TrySetResult(bitmap);
            return bitmap;
        }
        finally
        {
            // Releases waiting callers with null if an exception escapes; once a result is set,
            // TrySetResult has no effect.
            tcs.TrySetResult(null);
        }
    }

    private async Task<IImage?> GetSvgImageAsync(string sourcePath, double rescaleToWidth, double rescaleToHeight)
    {
        // sourcePath must be an absolute URI that AssetLoader can open, such as an application
        // asset.
        await using var assetStream = AssetLoader.Open(new Uri(sourcePath));
        var svg = new SKSvg();
        svg.Load(assetStream);

        // The target bitmap is created at the requested size, truncated to int.
        var bitmap = new SKBitmap((int)rescaleToWidth, (int)rescaleToHeight, false);
        var canvas = new SKCanvas(bitmap);
        // Uniform fit with centring: for example, a 24×24 picture into 48×32 gives factors 2 and
        // 1.333, so it uses 1.333, draws 32×32 and shifts 8 px right.
        if (!rescaleToWidth.Equals(svg.Picture.CullRect.Width) || !rescaleToHeight.Equals(svg.Picture.CullRect.Height))
        {
            var horizScaleFact = (float)rescaleToWidth / svg.Picture.CullRect.Width;
            var vertScaleFact  = (float)rescaleToHeight / svg.Picture.CullRect.Height;
            var scaleFact = Math.Min(horizScaleFact, vertScaleFact);
            var transX = (rescaleToWidth - svg.Picture.CullRect.Width * scaleFact) / 2.0F;
            var transY = (rescaleToHeight - svg.Picture.CullRect.Height * scaleFact) / 2.0F;

            canvas.Translate((int)transX, (int)transY);
            canvas.Scale(scaleFact);
        }

        canvas.DrawPicture(svg.Picture);
        canvas.Flush();
            
        return GetBitmapFromSkBitmap(bitmap);
    }
    
    /// <summary>
    /// Maps a source URL to its cache file name through a weak reference; the strong copies in
    /// CachedFileNames keep these entries readable.
    /// </summary>
    public static ConcurrentDictionary<string, WeakReference<string>> ImageCache { get; set; }

    /// <summary>
    /// Decodes the downloaded bytes and re-encodes them with SKImage.Encode before writing, so
    /// undecodable data never reaches the cache.
    /// </summary>
    private static bool SaveImage(byte[] imageStream, string fileName)
    {
        using var exBitmap = SKBitmap.Decode(imageStream);
        if (exBitmap == null) return false;
        
        using var encoding = SKImage.FromBitmap(exBitmap);
        using var data = encoding.Encode();
        using var stream = File.Create(fileName);
        data.SaveTo(stream);
        return true;
    }

    private Task<Bitmap?> GetBitmapFromFileAsync(string filePath, double width, double height,
        CancellationToken cancellationToken)
    {
        // src is disposed on return; UniformResize finishes synchronously, so it is done with src
        // before then.
        using var src = SKBitmap.Decode(filePath);
        return UniformResize(new Size(width, height), src, cancellationToken);
    }

    private Task<Bitmap?> UniformResize(Size targetSize, SKBitmap srcBitmap, CancellationToken token)
    {
        var height = (int)targetSize.Height;
        var width = (int)targetSize.Width;
        
        // Same size: the bitmap is converted without redrawing.
        if (srcBitmap.Height == height && srcBitmap.Width == width)
        {
            return Task.FromResult<Bitmap?>(GetBitmapFromSkBitmap(srcBitmap));
        }
        using var resizedBitmap = new SKBitmap(width, height, srcBitmap.ColorType, srcBitmap.AlphaType);
        using var resizedCanvas = new SKCanvas(resizedBitmap);
        resizedCanvas.Clear();
        // Max makes the image cover the target and crop the overflow: for example, 200×100 into
        // 50×50 gives factors 0.25 and 0.5, so it uses 0.5, draws 100×50 at x = -25 and trims the
        // sides.
        var scale = (float)Math.Max(
            targetSize.Width / srcBitmap.Width, 
            targetSize.Height / srcBitmap.Height);
        var dstHeight = scale * srcBitmap.Height;
        var dstWidth = scale * srcBitmap.Width;
        var x = (float)(targetSize.Width - dstWidth) / 2.0f;
        var y = (float)(targetSize.Height - dstHeight) / 2.0f;
        var destRect = new SKRect(x, y, x + dstWidth, y + dstHeight);
        using var paint = new SKPaint() {FilterQuality = SKFilterQuality.High};

        // Last point where cancellation is checked, just before the costly draw.
        token.ThrowIfCancellationRequested();
        resizedCanvas.DrawBitmap(srcBitmap, destRect, paint);
        resizedCanvas.Flush();
        var resizedImage = GetBitmapFromSkBitmap(resizedBitmap);

        return Task.FromResult<Bitmap?>(resizedImage);
    }
    
    private Bitmap GetBitmapFromSkBitmap(SKBitmap bitmap)
    {
        // The Skia bitmap is encoded and an Avalonia Bitmap is built from the encoded stream,
        // which is how every path here crosses from SkiaSharp to Avalonia.
        using var img = SKImage.FromBitmap(bitmap);
        using var data = img.Encode();
        return new Bitmap(data.AsStream());
    }
}
