/*
 * Code-behind for a help page control whose constructor only builds the layout declared in its
 * paired markup.
 */
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using IxmeRen.Abstractions.Localization;

namespace IxmeRen.Views.Views.Help;

public partial class PandoraHelpPage : UserControl
{
    public PandoraHelpPage()
    {
        // Builds the controls from the markup, so nothing may use them before this call.
        InitializeComponent();
    }
}
