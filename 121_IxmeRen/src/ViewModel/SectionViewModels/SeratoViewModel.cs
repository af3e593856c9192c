/*
 * Imports Serato DJ playlists from their web links: the first update sends the user to the
 * import-by-link page, and the navigation handler fetches each pasted playlist URL and turns it
 * into a playlist. Durations come from the gap between consecutive track timestamps. Changes to
 * the selected tab's items are queued on the main thread, and Initial_Setup runs once every URL
 * has been fetched.
 */
using System.Linq;
using System.Threading.Tasks;

using IxmeRen.Enum;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class SeratoViewModel : WebUrlViewModelBase
    {
        public SeratoViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Serato DJ";
            SourceType = DataSource.Serato;
            LogoKey = LogoStyleKey.SeratoLogo;
            WebUrlMessageExtended = "You can browse public playlists here";
            WebUrlMessageLink = "https://serato.com/playlists";
        }

        public override Task<bool> Initial_Update_Tracks(bool forceUpdate = false)
        {
            // Marks this section in MainViewModel.NeedLogin before the page switch is queued.
            MainViewModel.NeedLogin = this;
            BeginInvokeOnMainThread(new System.Action(() => { MainViewModel.NavigationService.NavigateTo(System.Convert.ToString("ImportByLinkPage")); }));
            return Task.FromResult(true);
        }

        public override Task Transfer_SaveInTo(params object[] items)
        {
            // No tracks are saved here; a transfer only shows the Serato help.
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.SeratoHelp, MacHelps.SeratoHelp);
            return Task.CompletedTask;
        }

        public override async Task Web_NavigatingAsync(object s, object t)
        {
            BeginInvokeOnMainThread(new System.Action(() => { MainViewModel.NavigationService.NavigateTo(System.Convert.ToString("HomePage")); }));
            BeginInvokeOnMainThread(new System.Action(() => { SelectedTab.MediaItems.Clear(); }));
            // s is read as newline-separated URLs, and empty lines are skipped.
            foreach (var url in s.ToString().Split('\n').Where(x => !string.IsNullOrEmpty(x)))
            {
                var res = await Lib.Serato.Client.GetDataAsync(url).ConfigureAwait(false);
                var playlist = new Model.IxmeRenPlayList
                {
                    Title = res.Name,
                    AllTracks = res.Tracks.Select((x, index) =>
                    {
                        // A track's duration is the next track's start time minus its own. For
                        // example, 20:01:00 then 20:04:30 gives 00:03:30, and Substring(3) drops
                        // the hours to leave "03:30".
                        if (index != res.Tracks.Count - 1)
                            return new Model.IxmeRenSimpleTrack
                            {
                                Id = x.Id,
                                Title = x.Trackname,
                                Duration = (System.DateTime.Parse(res.Tracks[index + 1].Tracktime) - System.DateTime.Parse(x.Tracktime)).ToString().Substring(3)
                            };
                        else
                            return new Model.IxmeRenSimpleTrack
                            {
                                Id = x.Id,
                                Title = x.Trackname,
                                Duration = index == 0 ? System.TimeSpan.Zero.ToString().Substring(3) : (System.DateTime.Parse(x.Tracktime) - System.DateTime.Parse(res.Tracks[index - 1].Tracktime)).ToString().Substring(3)
                            };
                    }).ToList()
                };
                // playlist is declared inside the loop, so each queued action adds its own
                // playlist.
                BeginInvokeOnMainThread(new System.Action(() => { SelectedTab.MediaItems.Add(playlist); }));
            }

            Initial_Setup();
        }
    }
}
