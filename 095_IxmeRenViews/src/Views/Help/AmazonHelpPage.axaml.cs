/*
 * Avalonia user control for a help page whose code-behind only loads its markup-defined layout.
 */
using System.Reactive;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using Avalonia.ReactiveUI;
using IxmeRen.ViewModels;

namespace IxmeRen.Views.Views.Help;

public partial class AmazonHelpPage : UserControl
{
    public AmazonHelpPage()
    {
        // Builds the controls declared in the paired AXAML file; without this call the page would
        // show nothing.
        InitializeComponent();
    }
}
