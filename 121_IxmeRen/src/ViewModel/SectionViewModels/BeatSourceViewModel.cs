using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Data.Api;
using IxmeRen.Lib.BeatSource.UrlParser;

using IxmeRen.Model;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class BeatSourceViewModel : WebUrlViewModelBase
    {
        public BeatSourceViewModel(MainViewModelBase m) : base(m)
        {
            Title = "BeatSource";
            SourceType = Enum.DataSource.BeatSource;
            LogoKey = Enum.LogoStyleKey.BeatSourceLogo;
            WebUrlMessageExtended =
                "You can browse public playlists here";
            WebUrlMessageLink = "https://www.beatsource.com/playlists";
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            try
            {
                var client = new UrlParser();
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Clear(); });
                var res = new List<Lib.BeatSource.Model.Playlist>();
                foreach (var link in s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x)))
                    res.Add(await client.ParseAsync(link, new Lib.BeatSource.Model.Playlist(), 1));

                // Id, Album and Duration are carried over here. The BBC import does not set them.
                foreach (var item in res.Select(x => new IxmeRenPlayList
                {
                    Title = x.Title,
                    Id = x.Id,
                    AllTracks = x.AllTracks.Select(y => new IxmeRenSimpleTrack
                    {
                        Title = y.Title,
                        Album = y.Album,
                        Artist = y.Artist,
                        Duration = y.Duration
                    }).ToList()
                }))
                    BeginInvokeOnMainThread(() => { SelectedTab.MediaItems.Add(item); });

                Initial_Setup();
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                // Returns to the link page so the URLs can be corrected, and nothing is added to
                // the tab.
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"); });
                Initial_Setup();
                ShowError(Texts.EnterCorrectWebURLs);
            }
        }
    }
}
