/*
 * Avalonia user control that exposes a channel list, a channel-switching command and the content
 * for a drop-down button as bindable properties. Each property's setter stores into its backing
 * field through SetAndRaise, which raises a change notification only when the new value differs
 * from the old one.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml.Templates;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.Views.Controls.DropDownButton.Controls;

namespace IxmeRen.Views.Controls.ServiceSidebar.UserInfoControls.YouTube;

public partial class YouTubeChannelsDropDown : UserControl
{
    private IEnumerable<YouTubeChannel> _channels;
    private ICommand _switchChannelCommand;
    private object _dropDownButtonContent;

    /// <summary>
    /// Direct properties keep their values in the CLR fields behind these getter and setter lambdas
    /// rather than in Avalonia's property store.
    /// </summary>
    public static readonly DirectProperty<YouTubeChannelsDropDown, IEnumerable<YouTubeChannel>> ChannelsProperty =
        AvaloniaProperty.RegisterDirect<YouTubeChannelsDropDown,
            IEnumerable<YouTubeChannel>>(
            nameof(Channels),
            o => o.Channels,
            (o, v) => o.Channels = v);

    public static readonly DirectProperty<YouTubeChannelsDropDown, ICommand> SwitchChannelCommandProperty =
        AvaloniaProperty.RegisterDirect<YouTubeChannelsDropDown, ICommand>(
            nameof(SwitchChannelCommand),
            o => o.SwitchChannelCommand,
            (o, v) => o.SwitchChannelCommand = v);

    public static readonly DirectProperty<YouTubeChannelsDropDown, object> DropDownButtonContentProperty =
        AvaloniaProperty.RegisterDirect<YouTubeChannelsDropDown,
            object>(nameof(DropDownButtonContent),
            o => o.DropDownButtonContent,
            (o, v) => o.DropDownButtonContent = v);

    public IEnumerable<YouTubeChannel> Channels
    {
        get => _channels;
        set => SetAndRaise(ChannelsProperty, ref _channels, value);
    }

    public ICommand SwitchChannelCommand
    {
        get => _switchChannelCommand;
        set => SetAndRaise(SwitchChannelCommandProperty, ref _switchChannelCommand, value);
    }

    /// <summary>
    /// Typed as object, so callers may assign a string, a control or any other value.
    /// </summary>
    public object DropDownButtonContent
    {
        get => _dropDownButtonContent;
        set => SetAndRaise(DropDownButtonContentProperty, ref _dropDownButtonContent, value);
    }

    public YouTubeChannelsDropDown()
    {
        // Loads the paired .axaml markup; without it the control has no visual content.
        InitializeComponent();
    }
}
