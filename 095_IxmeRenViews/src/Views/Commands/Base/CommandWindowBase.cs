/*
 * Base window for command dialogs. It sizes itself to its content with resizing disabled, is
 * capped at 1000 by 800, is centered over its owner, draws into the title bar area without system
 * chrome, skips the icon on macOS and takes its background from a theme resource when one is
 * found.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using Avalonia.Platform;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.Commands.Base;

public class CommandWindowBase: Window
{
    private const string ContentBackgroundColorResourceKey = "ContentBackgroundColor";
    
    public CommandWindowBase()
    {
        CanResize = false;
        SizeToContent = SizeToContent.WidthAndHeight;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        ExtendClientAreaChromeHints = ExtendClientAreaChromeHints.NoChrome;
        ExtendClientAreaToDecorationsHint = true;
        ExtendClientAreaTitleBarHeightHint = 30;
        SystemDecorations = SystemDecorations.Full;
        Padding = new Thickness(10);
        MaxHeight = 800;
        MaxWidth = 1000;
        
        Icon = OperatingSystem.IsMacOS()
            ? null
            : new WindowIcon("Assets/icon.ico");

        // The lookup runs during construction with the default theme variant; if the key isn't
        // found, Background keeps its default value.
        if (this.TryFindResource(ContentBackgroundColorResourceKey, ThemeVariant.Default, out var resource))
        {
            Background = resource as IBrush;
        }
    }
}
