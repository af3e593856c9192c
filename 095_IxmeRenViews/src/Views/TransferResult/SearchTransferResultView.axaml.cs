/*
 * Avalonia user control that loads its XAML markup as soon as it is constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.ViewModels.SearchTransfer;

namespace IxmeRen.Views.Views.TransferResult;

public class ResultSearchPage : UserControl
{
    public ResultSearchPage()
    {
        InitializeComponent();
    }
    
    public void InitializeComponent(bool loadXaml = true)
    {
        if(loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
