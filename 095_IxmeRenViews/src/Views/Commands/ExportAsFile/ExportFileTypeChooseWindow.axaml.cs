/*
 * Command window whose constructor builds its content by loading the XAML markup for this class.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Models;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands.ExportAsFile;

public partial class ExportFileTypeChooseWindow : CommandWindowBase
{
    public ExportFileTypeChooseWindow()
    {
        // Must run before markup-declared controls are used.
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
