using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Data.Api;
using IxmeRen.Lib.BBCRadio;
using IxmeRen.Lib.BBCRadio.Models;

using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class BBCViewModel : WebUrlViewModelBase
    {
        public BBCViewModel(MainViewModelBase m) : base(m)
        {
            Title = "BBC Radio";
            SourceType = Enum.DataSource.BBCRadio;
            LogoKey = Enum.LogoStyleKey.BBCRadioLogo;
            Model = new BBCRadioModel();

            WebUrlMessageExtended =
                "You can browse public playlists here";
            WebUrlMessageLink = "https://www.bbc.co.uk/programmes/genres/music";
        }


        public override async Task Web_NavigatingAsync(object s, object t)
        {
            try
            {
                var client = new ParseBBCPlaylist();
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });
                var playlists = new List<IxmeRenPlayList>();
                // Each non-empty line of the pasted text is one link. Links are fetched in the
                // order given.
                foreach (var link in s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x)))
                {
                    // The client is reused for every link, so SetUrlAsync must finish before
                    // GetPlaylist reads this link's playlist.
                    await client.SetUrlAsync(link).ConfigureAwait(false);
                    var pl = client.GetPlaylist();
                    playlists.Add(new IxmeRenPlayList
                    {
                        Title = pl.Name,
                        ImageLink = pl.ImageLink,
                        AllTracks = pl.Songs.Select(x => new IxmeRenSimpleTrack
                        {
                            Title = x.Title,
                            Artist = x.Artist
                        }).ToList()
                    });
                }

                // Items are added only after every link has parsed. If one link fails, the list is
                // left cleared, not half filled.
                foreach (var item in playlists)
                    BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Add(item); });

                Initial_Setup();
            }
            catch (Exception e)
            {
                // A failure on any link drops every playlist already parsed and sends the user
                // back to the link page.
                IxmeRenLogin.LogFiles(e);
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"); });
                Initial_Setup();
                ShowError(Texts.EnterCorrectWebURLs);
            }
        }
    }
}
