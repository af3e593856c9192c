using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.MusicServices.Shazam;
using IxmeRen.ViewModels.Templates.LoginPage;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Shazam (061's models, ShazamClient): signed in by the link that Shazam e-mails to the user, or by a shared library's
/// link (ShazamLoginViewModel); the library's songs and the search of songs. Shazam has no
/// playlists. (The "Shazam" section of the files reads Shazam's CSV export; this one is the account's library.)
/// </summary>
public class ShazamSectionViewModel : ServiceSectionViewModel
{
    private readonly ShazamClient _client = new();

    public ShazamSectionViewModel() : base("Shazam library")
    {
        AddTracksTab(AppTabs.Tracks, async () => Tracks(await _client.GetLibraryAsync(), ToTrack));
    }

    protected override string HelpPageKey => "How To Login Into Shazam Help Page";

    protected override LoginViewModelBase CreateLoginForm() =>
        WithHelp(new ShazamLoginViewModel(Name, SendSignInLinkAsync, AuthorizeAsync) { FormClass = "ShazamForm" });

    private async Task SendSignInLinkAsync(string email)
    {
        try
        {
            await _client.SendSignInLinkAsync(email);
        }
        catch (Exception exception)
        {
            ShowError(exception.Message);
            throw;
        }
    }

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        await _client.SignInWithLinkAsync(Required(Cred(accountInfo, ShazamLoginViewModel.LinkKey), "link"));
        return string.IsNullOrEmpty(accountInfo.DisplayName) ? Name : accountInfo.DisplayName;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.SearchAsync(query), ToTrack), track, token);

    private static IxmeRenTrack ToTrack(ShazamSong x)
    {
        var track = Track(x.Title, x.Subtitle, x.Metadata("Album"), id: x.Key);
        track.Year = x.Metadata("Released") ?? string.Empty;
        track.ISRC = x.Isrc ?? string.Empty;
        return track;
    }
}
