/*
 * Avalonia user control that loads its layout from XAML on construction and exposes one bindable
 * command property for its host.
 */
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Xaml.Interactions.Core;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Pages.MatchViewModels.MatchPlaylistViewModels.MatchTrackViewModels.MatchSearchViewModels;
using ReactiveUI;

namespace IxmeRen.Views.Views.Match.Controls;

public class MatchListBoxTrackItemControl : UserControl
{
    /// <summary>
    /// Styled property, so XAML bindings and styles can set it; it stays null until assigned.
    /// </summary>
    public static readonly StyledProperty<ICommand> AdditionalCommandProperty =
        AvaloniaProperty.Register<MatchListBoxTrackItemControl, ICommand>(
            nameof(AdditionalCommand));

    public ICommand AdditionalCommand
    {
        get
        {
            return GetValue(AdditionalCommandProperty);
        }
        set
        {
            SetValue(AdditionalCommandProperty, value);
        }
    }
    
    public MatchListBoxTrackItemControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Loads the paired XAML into this instance, building the child controls.
    /// </summary>
    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
