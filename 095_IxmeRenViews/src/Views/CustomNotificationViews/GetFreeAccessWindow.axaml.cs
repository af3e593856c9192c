/*
 * Window whose download handler reads a poster path from theme resources and saves that embedded
 * image through ControlToImageBuilder, using "IxmeRen" as the second argument.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Styling;
using Avalonia.Threading;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;

namespace IxmeRen.Views.Views.CustomNotificationViews;

public partial class GetFreeAccessWindow : Window
{
    private const string PosterImageResourceKey = "GetFreeAccessPosterIconPath"; 
    public GetFreeAccessWindow()
    {
        InitializeComponent();
    }

   private void DownloadImage(object sender, RoutedEventArgs e)
    {
        // The dispatched call is not awaited, so the handler returns before the download finishes,
        // and any exception stays inside the dispatched operation.
        Avalonia.Threading.Dispatcher.UIThread.InvokeAsync(
            () => ControlToImageBuilder.DownloadImageFromEmbeddedResourceAsync(
                GetPosterResourcePath(),
                "IxmeRen"));

    }
    
    private string GetPosterResourcePath()
    {
        // The lookup always uses the Default theme variant, so the active theme never changes the
        // path, and a null resource counts as not found.
        if (this.TryFindResource(PosterImageResourceKey, ThemeVariant.Default, out var resource) && resource != null)
        { 
            return resource.ToString();
        }
        
        // Raised when the key is absent, so no download starts.
        throw new ArgumentException($"Couldn't find poster path for {PosterImageResourceKey}", nameof(PosterImageResourceKey));

    } 
}
