/*
 * Code-behind for a user control whose constructor loads its markup; passing false to
 * InitializeComponent skips loading.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Controls;

public class FreeTextControl : UserControl
{
    public FreeTextControl()
    {
        InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
