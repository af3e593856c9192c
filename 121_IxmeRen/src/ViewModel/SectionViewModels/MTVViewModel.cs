/*
 * Imports MTV playlists from pasted web links. The text handed to Web_NavigatingAsync is split
 * into one link per line, and the MTV Client fetches the playlists. Each playlist is converted
 * into the app's IxmeRenPlayList with IxmeRenSimpleTrack entries and added to the selected tab on
 * the main thread.
 */
using IxmeRen.Lib.MTV;
using IxmeRen.Model;
using IxmeRen.Props;
using IxmeRen.ViewModel.Base;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MTVViewModel : WebUrlViewModelBase
    {
        public MTVViewModel(MainViewModelBase m) : base(m)
        {
            Title = "MTV";
            SourceType = Enum.DataSource.MTV;
            LogoKey = Enum.LogoStyleKey.MTVLogo;

            WebUrlMessageExtended = "You can browse public playlists here";
            WebUrlMessageLink = "http://www.mtv.co.uk/music/playlists";
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            try
            {
                var client = new Client();

                BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("HomePage"); SelectedTab.MediaItems.Clear();
                });

                // Each non-empty line of s counts as one link, so the text "a\n\nb" yields "a" and
                // "b".
                var old = s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x));
                var msl = await client.GetSongsAsync(old);
                // The projection is lazy: the conversion of each playlist and its tracks runs
                // while the foreach below enumerates it, not at this line.
                var msl1 = msl.Select(x => new IxmeRenPlayList
                {
                    Title = x.Title,
                    Id = x.Id,
                    AllTracks = x.AllTracks.Select(y => new IxmeRenSimpleTrack
                    {
                        Title = y.Title,
                        Album = y.Album,
                        Artist = y.Artist,
                        Duration = y.Duration,
                    }).ToList()
                });

                // Each loop pass captures its own item, so every queued add posts a different
                // playlist.
                foreach (var item in msl1)
                    BeginInvokeOnMainThread(() => SelectedTab.MediaItems.Add(item));

                Initial_Setup();
            }
            catch (Exception exc)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(exc, "", false);

                // On any failure the exception is logged and the user is sent back to
                // ImportByLinkPage. Initial_Setup still runs before the error asks for correct
                // URLs.
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"));
                Initial_Setup(); ShowError(Texts.EnterCorrectWebURLs);
            }
        }
    }
}
