using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;
using ReactiveUI;

namespace IxmeRen.ViewModels.Controls.ServiceSidebar.UserInfoControls;

/// <summary>
/// YouTube's user panel in the side bar: the signed-in user (Service, the section's sign-in) and the account's
/// channels (YouTube): the current one, the others to switch to (SwitchChannelCommand, which the section hands in),
/// and the page where a transfer's channel is picked ("SelectTransferYouTubeChannel").
/// </summary>
public class YouTubeUserInfoViewModel : ViewModels.ViewModelBase
{
    private NamedItem _currentChannel;

    public YouTubeUserInfoViewModel(InitializationManagerViewModelBase service, Func<YouTubeChannel, Task> switchChannel)
    {
        Service = service;
        Channels.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(HasChannels));
        SwitchChannelCommand = ReactiveCommand.CreateFromTask<YouTubeChannel>(channel =>
            channel == null ? Task.CompletedTask : switchChannel(channel));
    }

    /// <summary>
    /// The section's sign-in (user name, sign-out, accounts).
    /// </summary>
    public InitializationManagerViewModelBase Service { get; }

    /// <summary>
    /// The channels' part of the panel.
    /// </summary>
    public YouTubeUserInfoViewModel YouTube => this;

    public ObservableCollection<YouTubeChannel> Channels { get; } = new();

    /// <summary>
    /// True when the account has channels to switch between.
    /// </summary>
    public bool HasChannels => Channels.Count > 1;

    /// <summary>
    /// The channel the section reads and writes (its name under the user's).
    /// </summary>
    public NamedItem CurrentChannel
    {
        get => _currentChannel;
        private set => SetProperty(ref _currentChannel, value);
    }

    public ReactiveCommand<YouTubeChannel, Unit> SwitchChannelCommand { get; }

    public SelectTransferYouTubeChannelViewModel TransferChannels { get; } = new();

    /// <summary>
    /// The account's channels, the given one current.
    /// </summary>
    public void SetChannels(IEnumerable<YouTubeChannel> channels, YouTubeChannel current)
    {
        Channels.Clear();
        foreach (var channel in channels ?? Enumerable.Empty<YouTubeChannel>())
        {
            Channels.Add(channel);
        }

        SetCurrent(current);
    }

    public void SetCurrent(YouTubeChannel channel) =>
        CurrentChannel = channel == null ? null : new NamedItem { Id = channel.PageId ?? string.Empty, Name = channel.Title ?? string.Empty };

    /// <summary>
    /// The channel a transfer writes to: with several, the user picks one on the "SelectTransferYouTubeChannel" page;
    /// null when the user goes back.
    /// </summary>
    public async Task<YouTubeChannel> ChooseTransferChannelAsync()
    {
        var current = Channels.FirstOrDefault(x => x.PageId == CurrentChannel?.Id) ?? Channels.FirstOrDefault();
        if (Channels.Count < 2)
        {
            return current;
        }

        TransferChannels.Title = Service.Username;
        TransferChannels.Items.Clear();
        foreach (var channel in Channels)
        {
            TransferChannels.Items.Add(channel);
        }

        TransferChannels.SelectedChannel = current;
        var choice = new TaskCompletionSource<YouTubeChannel>();
        TransferChannels.Selected = item => choice.TrySetResult(item);
        using var back = TransferChannels.NavigateBackCommand.Subscribe(_ => choice.TrySetResult(null));
        var pages = GlobalContainer.NavigationContainer?.MainPage;
        pages?.PagesNavigation.NavigateTo("SelectTransferYouTubeChannel", TransferChannels);
        var picked = await choice.Task;
        if (picked != null)
        {
            pages?.NavigateBack();
            await SwitchChannelCommand.Execute(picked);
        }

        return picked;
    }
}
