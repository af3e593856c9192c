/*
 * A user control with a nullable, bindable source file name stored as a direct property, which
 * keeps a reference to its named root child once its markup is loaded.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using AvaloniaGif;

namespace IxmeRen.Views.Controls;

public class GifImageLoadingControl : UserControl
{
    public static readonly DirectProperty<GifImageLoadingControl, string?> SourceFileNameProperty = AvaloniaProperty.RegisterDirect<
        GifImageLoadingControl, string?>(
        nameof(SourceFileName),
        o => o.SourceFileName,
        (o, v) => o.SourceFileName = v);

    private string? _sourceFile;

    public string? SourceFileName
    {
        get => _sourceFile;
        set => SetAndRaise(SourceFileNameProperty, ref _sourceFile, value);
    }

    internal UserControl? GifImageLoadingRootControl;

    public GifImageLoadingControl()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        
        GifImageLoadingRootControl =
            this.FindNameScope()?.Find<UserControl>("GifImageLoadingRootControl");
    }
}
