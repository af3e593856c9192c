/*
 * Imports MusicBrainz data from pasted links. Each non-empty line of the text given to
 * Web_NavigatingAsync is handed to MusicBrainzModel.GetPlaylists, and the playlists it returns are
 * added to the selected tab. The sample link shown to the user points at a release page rather
 * than a playlist list.
 */
using IxmeRen.Model.MusicService;
using IxmeRen.Props;
using IxmeRen.ViewModel.Base;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MusicBrainzViewModel : WebUrlViewModelBase
    {
        public MusicBrainzViewModel(MainViewModelBase m) : base(m)
        {
            Title = "MusicBrainz";
            Model = new MusicBrainzModel();
            SourceType = Enum.DataSource.MusicBrainz;
            LogoKey = Enum.LogoStyleKey.MusicBrainzLogo;

            WebUrlMessageExtended = "You can browse public playlists here";
            WebUrlMessageLink = "https://musicbrainz.org/release/2fa9a7fe-4311-4f36-97ef-4c1dfe209cfe";
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            try
            {
                BeginInvokeOnMainThread(() =>
                {
                    // The tab is emptied on the main thread in the same post that moves to
                    // HomePage, queued ahead of the additions.
                    MainViewModel.NavigationService.NavigateTo("HomePage"); SelectedTab.MediaItems.Clear();
                });

                // Blank lines are dropped, so "x\n\ny" gives two entries, "x" and "y".
                var old = s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x)).ToList();
                // With ConfigureAwait(false), the code after this await may run off the UI thread,
                // which is why every add is posted back to it.
                var data = await ((MusicBrainzModel)Model).GetPlaylists(old).ConfigureAwait(false);

                foreach (var item in data)
                    BeginInvokeOnMainThread(() => SelectedTab.MediaItems.Add(item));

                Initial_Setup();
            }
            catch (Exception exc)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(exc, "", false);

                // A failure anywhere above is logged, the user goes back to ImportByLinkPage, and
                // the error asks for correct URLs after Initial_Setup.
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"));
                Initial_Setup(); ShowError(Texts.EnterCorrectWebURLs);
            }
        }
    }
}
