/*
 * Imports Moov playlists from pasted links. Each non-empty line of the text given to
 * Web_NavigatingAsync is passed to MoovModel.GetPlaylists, and the playlists it returns are added
 * to the selected tab. Any failure is logged, returns the user to ImportByLinkPage and shows an
 * error asking for correct URLs.
 */
using IxmeRen.Model.MusicService;
using IxmeRen.Props;
using IxmeRen.ViewModel.Base;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MoovViewModel : WebUrlViewModelBase
    {
        public MoovViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Moov";
            Model = new MoovModel();
            SourceType = Enum.DataSource.Moov;
            LogoKey = Enum.LogoStyleKey.MoovLogo;

            WebUrlMessageExtended = "You can browse public playlists here";
            WebUrlMessageLink = "https://moov.hk/";
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            try
            {
                BeginInvokeOnMainThread(() =>
                {
                    // Clearing is queued on the main thread together with the move to HomePage,
                    // ahead of the posts that add results.
                    MainViewModel.NavigationService.NavigateTo("HomePage"); SelectedTab.MediaItems.Clear();
                });

                var old = s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x)).ToList();
                // ConfigureAwait(false) lets the rest run off the UI thread, so each add below is
                // posted back to the main thread.
                var data = await ((MoovModel)Model).GetPlaylists(old).ConfigureAwait(false);

                foreach (var item in data)
                    BeginInvokeOnMainThread(() => SelectedTab.MediaItems.Add(item));

                // Runs only after every add has been queued, not necessarily after the adds have
                // run.
                Initial_Setup();
            }
            catch (Exception exc)
            {
                IxmeRen.Data.Api.IxmeRenLogin.LogFiles(exc, "", false);

                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"));
                Initial_Setup(); ShowError(Texts.EnterCorrectWebURLs);
            }
        }
    }
}
