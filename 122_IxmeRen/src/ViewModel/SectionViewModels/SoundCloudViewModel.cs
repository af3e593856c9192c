/*
 * Connects to SoundCloud, loads the user's playlists page by page, and copies matched tracks into
 * new SoundCloud playlists. Web_Navigated authenticates with the credentials and token it is given
 * and stores the resulting token. It then either releases a pending send or loads playlists.
 * SaveInto starts the transfer worker, and Worker_Search finds candidate tracks and drops weak
 * matches using a Levenshtein-based similarity. Worker_Send posts the matched track ids as
 * playlists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System.Threading.Tasks;
using System.Threading;
using AmazonMusic;
using IxmeRen.Data.Api;
using Newtonsoft.Json;
using SoundCloud;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public sealed class SoundCloudViewModel : SectionViewModelBase
    {
        #region Constructor

        public SoundCloudViewModel(MainViewModelBase m) : base(m)
        {
            Title = "SoundCloud";
            LoadBT = "Login SoundCloud";
            SourceType = DataSource.SoundCloud;
            LogoKey = "SoundCloudLogo";
            Url = @"https://soundcloud.com/connect?client_id=YOUR_CLIENT_ID&redirect_uri=https://developers.soundcloud.com/callback&response_type=code_and_token&scope=non-expiring";
            SearchMetods.Add(new SimpleSearchTask(
                "Normal transfer", SourceType,
                Worker_Search, true));
        }

        #endregion

        #region Private filed

        /// <summary>
        /// Holds the token from Web_Navigated. When null, both RunAuthentication and SaveInto send
        /// the user to LoginPage.
        /// </summary>
        SoundCloud.SoundCloudaccess_token SoundCloudToken;
        /// <summary>
        /// Captures word and hyphen characters that follow an '=' and is used to pull the first
        /// query value out of a next-page link.
        /// </summary>
        private const string Pattern = "(?<=\\=)+([\\w-]+)+([\\-\\w-]+)";
        /// <summary>
        /// These are static, so every instance of this view model shares the paging cursor and the
        /// current user.
        /// </summary>
        private static string next_href;
        private static User me;
        #endregion

        #region Function

        /// <summary>
        /// Goes to HomePage first and then to LoginPage when no token is held; otherwise it loads
        /// playlists directly. It returns false in every case.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {
            MainViewModel.NeedLogin = this;
            await BeginInvokeOnMainThread(() =>
            {
                MainViewModel.NavigationService.NavigateTo("HomePage");
            });
            if (SoundCloudToken == null)
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPage"); });
            else
                await InitialSetup(null);
            return false;
        }

        public override async Task<bool> InitialSetup(object user)
        {
            try
            {

                await BeginInvokeOnMainThread(() => { MediaItems.Clear(); });
                MainViewModel.RaisePropertyChanged("InitialSetup");
                var Items = new List<PlayListUiItem>();

                // Each playlist item is fetched again through Playlist.GetPlaylist to obtain its
                // tracks, which adds one request per playlist.
                me = await User.Me();
                var favorite = await me.GetPlaylists();
                next_href = favorite.next_href;

                // load playlists
                foreach (var userInfoItem in favorite.Items)
                {
                    Items.Add(new PlayListUiItem
                    {
                        Name = userInfoItem.Playlist.DisplayName,
                        Id = userInfoItem.Playlist.Id.ToString(),
                        AllTracks =
                            PlayListUiItem.GetSimpleTracks(
                                (await Playlist.GetPlaylist(userInfoItem.Playlist.Id)).Tracks.ToList())
                    });
                }

                // load the following pages of playlists
                while (favorite?.next_href != null)
                {
                    var nextUri = new Uri(next_href);
                    try
                    {
                        var matches = Regex.Matches(nextUri.Query, Pattern, RegexOptions.IgnoreCase);
                        // matches[0] throws when the query has no match, and the catch below then
                        // ends paging.
                        favorite = await me.GetPlaylistsNext(matches[0]?.Value);
                        if (next_href == favorite.next_href)
                            break;
                        next_href = favorite.next_href;

                        foreach (var userInfoItem in favorite.Items)
                        {
                            Items.Add(new PlayListUiItem
                            {
                                Name = userInfoItem.Playlist.DisplayName,
                                Id = userInfoItem.Playlist.Id.ToString(),
                                AllTracks =
                                    PlayListUiItem.GetSimpleTracks(
                                        (await Playlist.GetPlaylist(userInfoItem.Playlist.Id)).Tracks.ToList())
                            });
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }

                await BeginInvokeOnMainThread(() =>
                {
                    MediaItems =
                        new ObservableCollection<PlayListUiItem>(Items);
                });
                base.InitialSetup(null);

                if (Items.Count == 0)
                    ShowMessage("No playlists found in this SoundCloud account");
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(user));
                ShowMessage("Unable to load playlist data, please contact support@example.com");
                return false;
            }
            return true;
        }

        /// <summary>
        /// IsSending marks that a login completed in Web_Navigated should release
        /// WaitAuthentication instead of reloading playlists. StartNew with an async delegate
        /// yields a nested task, and Unwrap returns the inner one so callers await the real work.
        /// </summary>
        public override Task SaveInto(
            List<PlayListUiItem> items, CancellationToken token = default(CancellationToken))
        {
            IsSending = true;
            if (SoundCloudToken == null)
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPage"); });
            else
            {
                WaitAuthentication.Set();
                IsSending = false;
            }
            return Task.Factory.StartNew(() => Worker_DoWorkAsync(items, token), TaskCreationOptions.LongRunning).Unwrap();
        }

        #endregion

        #region Worker

        /// <summary>
        /// Succeeds only when a token with a non-empty access_token is held.
        /// </summary>
        protected override async Task<bool> Worker_Prepare()
        {
            return !string.IsNullOrEmpty(SoundCloudToken?.access_token);
        }
        public override void Web_NavigatingAsync(object s, object t)
        {
        }

        /// <summary>
        /// The s argument is cast to the credentials and t to a previous token, so both casts throw
        /// on other types. A null s does nothing.
        /// </summary>
        public override async Task Web_Navigated(object s, object t)
        {
            if (s != null)
            {
                var client = new SoundCloudClient((SoundCloudCredentials) s, (SoundCloudaccess_token) t);
                try
                {
                    SoundCloudToken = await client.Authenticate();
                }
                catch (Exception e)
                {
                    SoundCloudToken = null;
                    this.SetSettings<SoundCloudaccess_token>(null, "SoundCloudaccess_token");
                    await BeginInvokeOnMainThread(
                        () => { MainViewModel.NavigationService.NavigateTo("LoginPage"); });
                    return;
                }
                finally
                {
                    this.SetSettings(SoundCloudToken, "SoundCloudaccess_token");
                }

                await BeginInvokeOnMainThread(() =>
                {
                    MainViewModel.NavigationService.NavigateTo("HomePage");
                });

                if (IsSending)
                {
                    WaitAuthentication.Set();
                    IsSending = false;
                }
                else await InitialSetup(null);
            }
        }

        /// <summary>
        /// For each result list, takes the id of the first search hit of every track that has hits
        /// and skips tracks with no id. It then posts the ids in groups made by splitList with a
        /// limit of 450, always public, and returns null.
        /// </summary>
        protected override async Task<AddResult> Worker_Send(
            ObservableCollection<UiResultList> result,
            int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {
            progressReport.Report(new ReportCount(index, "Adding tracks to playlist, please wait", ReportType.State));

            foreach (var resultKey in result.ToList())
            {
                var Ids = resultKey.Result
                    .Where(t => t.ResultItems != null)
                    .Select(i => (int?) (i.ResultItems.FirstOrDefault())?._soundCloudItemSearchResult?.Id).ToList()
                    .Where(p => p.HasValue).Where(x => x.HasValue).Cast<int>().ToList();

                // Example: if splitList returns 3 groups for a list named Mix, they are posted as
                // "Mix №1", "Mix №2" and "Mix №3". A single group keeps the plain name.
                var spl = splitList(Ids, 450).ToList();

                foreach (var l in spl)
                {
                    await User.SendPlaylist(new SendPlaylist
                    {
                        Playlist = new Playlist2
                        {
                            Sharing = "public",
                            Title = spl.Count == 1 ? resultKey.key : $@"{resultKey.key} №{spl.IndexOf(l)+1}",
                            Tracks = l
                        }
                    });
                }
            }
            
            progressReport.Report(new ReportCount(index, "Done", ReportType.State));

            return null;
        }



        /// <summary>
        /// Searches with "track artist" and passes 0 and 5 to Track.Search. A failed or cancelled
        /// search is logged and continues with an empty list.
        /// </summary>
        public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            var sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
            List<Track> sSearchResult = new List<Track>();
            try
            {
                token.ThrowIfCancellationRequested();
                sSearchResult = await Track.Search(sCriteria, 0, 5);
                arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.PopUp));
            }
            catch (Exception e)
            {
                arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.PopUp));
                IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(sSearchResult));
            }
            var item = new SearchResult(simpleTrack, sSearchResult);
            if(item.ResultItems!=null)
                item.Sort();
            if (item.ResultItems == null) return item;

            foreach (var resultItem in item.ResultItems.ToList())
            {
                var similarity = CalculateSimilarity(resultItem.Title, simpleTrack.Track);
                // Keeps a hit when similarity is at least 0.65, or at least 0.15 with the track
                // name inside the title. Example: "Song (Live)" against "Song" has distance 7 over
                // length 11, giving about 0.36, and is kept because it contains "Song".
                if (!(similarity >= 0.65 || (similarity >= 0.15 && resultItem.Title.Contains(simpleTrack.Track))))
                    item.ResultItems.Remove(resultItem);
            }
            return item;
        }

        /// <summary>
        /// Fills a table where distance[i, j] is the fewest single-character inserts, deletes or
        /// substitutions turning the first i characters of source into the first j of target.
        /// </summary>
        private int ComputeLevenshteinDistance(string source, string target)
        {
            if (source == null || target == null)
                return 0;
            if (source.Length == 0 || target.Length == 0)
                return 0;
            if (source == target)
                return source.Length;

            var sourceLength = source.Length;
            var targetLength = target.Length;
            if (sourceLength == 0)
                return targetLength;
            if (targetLength == 0)
                return sourceLength;

            var distance = new int[sourceLength + 1, targetLength + 1];
            for (var i = 0; i <= sourceLength; i++)
                distance[i, 0] = i;
            for (var j = 0; j <= targetLength; j++)
                distance[0, j] = j;

            for (var i = 1; i <= sourceLength; i++)
            {
                for (var j = 1; j <= targetLength; j++)
                {
                    var cost = target[j - 1] == source[i - 1] ? 0 : 1;
                    distance[i, j] = Math.Min(
                        Math.Min(distance[i - 1, j] + 1, distance[i, j - 1] + 1),
                        distance[i - 1, j - 1] + cost);
                }
            }
            return distance[sourceLength, targetLength];
        }

        /// <summary>
        /// Normalizes the edit distance by the longer length. Example: "Hello" and "Hallo" differ
        /// by 1 over length 5, giving 0.8. Null or empty input gives 0.0.
        /// </summary>
        public double CalculateSimilarity(string source, string target)
        {
            if (source == null || target == null)
                return 0.0;
            if (source.Length == 0 || target.Length == 0)
                return 0.0;
            if (source == target)
                return 1.0;

            var stepsToSame = ComputeLevenshteinDistance(source, target);
            return 1.0 - (double) stepsToSame / Math.Max(source.Length, target.Length);
        }
        #endregion
    }
}
