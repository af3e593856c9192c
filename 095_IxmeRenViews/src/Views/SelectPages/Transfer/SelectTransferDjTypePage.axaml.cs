/*
 * Avalonia user control whose visual content comes from its paired XAML markup, which the
 * constructor loads by calling InitializeComponent with its default argument.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using IxmeRen.Abstractions.Behaviours;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Markup.Xaml.Templates;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.Templates;
using IxmeRen.ViewModels.Models.ServicesModels;
namespace IxmeRen.Views.Views.SelectPages.Transfer;

public class SelectTransferDjTypePage : UserControl
{
    public SelectTransferDjTypePage()
    {
        InitializeComponent();
    }
   
    /// <summary>
    /// Passing false skips AvaloniaXamlLoader.Load, so the control gets none of its markup-defined
    /// content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
