/*
 * Avalonia user control whose constructor loads its XAML markup into itself.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.SelectPages.Command;

public class SelectPlexServerCommandPage : UserControl
{
    public SelectPlexServerCommandPage()
    {
        // Binds to the parameterless overload, which C# prefers over the optional-argument one.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
    }
}
