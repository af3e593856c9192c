/*
 * Builds an Avalonia window, based on CommandWindowBase, whose constructor loads its XAML markup.
 */
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Views.Commands.Base;
namespace IxmeRen.Views.Views.Commands;
public class EditAlbumWindow : CommandWindowBase
{
    public EditAlbumWindow()
    {
        InitializeComponent(true, true);
    }
    /// <summary>
    /// When loadXaml is false, nothing is loaded and the call does nothing.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
