/*
 * An Avalonia command window whose constructor only loads its markup layout.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Threading;
using Avalonia.Media.Immutable;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public partial class TrackDetailsWindow : CommandWindowBase
{
    public TrackDetailsWindow()
    {
        // Builds the controls declared in the paired AXAML; named controls exist only after this
        // call.
        InitializeComponent();
    }
}
