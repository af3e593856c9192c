/*
 * Deezer section in which login delivers a token through Web_NavigatingAsync, and that handler
 * builds the DeezerAPI client every later call uses. RunAuthentication shows the login page until
 * the client exists, and otherwise loads playlists. SaveInto waits for a token in the same way;
 * IsSending tells Web_NavigatingAsync whether to release WaitAuthentication or reload playlists.
 * InitialSetup reads playlists and their tracks through synchronous client calls. Worker_Send
 * groups matched track ids into one or more numbered playlists per result list and adds the tracks
 * in small batches.
 */
using AmazonMusic;
using DeezerConnector;
using GalaSoft.MvvmLight;
using IxmeRen.Data.Api;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
	public sealed class DeezerViewModel : SectionViewModelBase
	{
	    /// <summary>
	    /// Null until Web_NavigatingAsync receives a token; InitialSetup, Worker_Send and
	    /// Worker_Search all call through it.
	    /// </summary>
	    private DeezerAPI _deezerApi;
        /// <summary>
        /// SaveInto checks this token, while RunAuthentication checks the client instead.
        /// </summary>
        private string _token;

		public DeezerViewModel(MainViewModelBase m) : base(m)
		{
			Title = "Deezer";
			LoadBT = "Login Deezer";
			SourceType = Enum.DataSource.Deezer;
			LogoKey = "DeezerLogo";
            // The login Url is fixed at construction; in the Apple section it is fetched on
            // demand.
            Url = "https://connect.deezer.com/oauth/auth.php?app_id=YOUR_DEEZER_APP_ID&redirect_uri=https://www.company.example&perms=manage_library";

            SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType, Worker_Search, true));
		}

		public override async Task<bool> RunAuthentication()
		{
			try
			{
				MainViewModel.NeedLogin = this;
				await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
                if (_deezerApi == null)
                {
                    await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
                }
                else
                {
					await InitialSetup(null);
				}
                return false;
			}
			catch (Exception exception)
			{
				// Errors are logged and the method still returns false.
				IxmeRenLogin.LogFiles(exception, "");
                return false;
			}
		}

		public override async Task<bool> InitialSetup(object user)
		{
			try
			{
				await BeginInvokeOnMainThread(() => MediaItems.Clear());
				((ObservableObject)MainViewModel).RaisePropertyChanged("InitialSetup");
			    var Items = new List<PlayListUiItem>();
			    // Client calls run synchronously, with one extra track request for each playlist.
			    var userPlayLists = _deezerApi.GetPlaylists();
			    // A null list leaves Items empty, which leads to the "No playlists" message and a
			    // true result.
			    if (userPlayLists != null)
			        foreach (var playlist in userPlayLists)
			        {
			            Items.Add(new PlayListUiItem
			            {
			                Name = playlist.Title,
			                Id = playlist.ID,
			                AllTracks = PlayListUiItem.GetSimpleTracks(_deezerApi.GetTracksOfPlaylist(playlist.ID))
			            });
			        }

				await BeginInvokeOnMainThread(() => MediaItems = new ObservableCollection<PlayListUiItem>(Items));
				base.InitialSetup(null);
				if (Items.Count == 0) ShowMessage("No playlists found in this Deezer account");
			}
			catch (Exception e)
			{
				// The log entry also carries the serialized user argument.
				IxmeRenLogin.LogFiles(e, JsonConvert.SerializeObject(user));
				ShowMessage("Unable to load playlist data, please contact support@company.example");
				return false;
			}

			return true;
		}

		public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
		{
			IsSending = true;
			if (string.IsNullOrEmpty(_token))
			    BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
			else
			{
				WaitAuthentication.Set();
				IsSending = false;
			}

			// As in the Apple section, the worker starts in both branches, and Unwrap exposes the
			// inner task.
			return Task.Factory.StartNew(() => { return Worker_DoWorkAsync(items, token); }, TaskCreationOptions.LongRunning).Unwrap();
		}

		protected override async Task<bool> Worker_Prepare()
		{
			// Always reports ready; the token check happens in SaveInto instead.
			return true;
		}

		protected override async Task<AddResult> Worker_Send(ObservableCollection<UiResultList> result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
		{
			progressReport.Report(new ReportCount(index, "Adding tracks to playlist, please wait", ReportType.Report));
			foreach (var tf in result.ToList())
			{
				// Ids from the first hit of each matched track are passed to splitList with 1994,
				// and each resulting list becomes its own playlist.
				var idlists = splitList(tf.Result.Where(t => t.ResultItems != null)
					.Select(t => t?.ResultItems?.FirstOrDefault()?._deezerSearchResult.ID).Where(t => t != null).ToList(), 1994)
					.ToList();
				foreach (var ids in idlists)
				{
					// A single list keeps the plain key; several lists are named with a suffix,
					// such as "Key №1", "Key №2" and "Key №3".
					var plitemid =
						_deezerApi.СreatePlaylist(idlists.Count == 1
							? tf.key
							: $"{tf.key} №{idlists.IndexOf(ids) + 1}");
					// Each id list is passed to splitList again with 5, and each part is added by
					// a separate call.
					foreach (var list in splitList(ids, 5))
						_deezerApi.AddTrackToPlaylist(plitemid, list);
				}
			}

			progressReport.Report(new ReportCount(index, "Done", ReportType.Report));
			return null;
		}

		public override async void Web_NavigatingAsync(object s, object t)
		{
			// s carries the login token as a string; a null s is ignored.
			if (s != null)
			{
			    _token = (string) s;
			    _deezerApi = new DeezerAPI(_token);
				BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
				// IsSending is set by SaveInto, so a login that a send started resumes that send
				// instead of loading playlists.
				if (IsSending)
				{
					WaitAuthentication.Set();
					IsSending = false;
				}
				else
					await InitialSetup(_deezerApi);
			}
		}

		public override async Task Web_Navigated(object s, object t)
		{
		}

		public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
		{
			// Spaces become underscores, so "Song Name Artist" is searched as "Song_Name_Artist".
			var sCriteria = (simpleTrack.Track + " " + simpleTrack.Artist).Replace(" ", "_");
			GetPlaylist dsSearchResult = null;
			try
			{
				token.ThrowIfCancellationRequested();
				dsSearchResult = _deezerApi.Search(sCriteria);
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}
			catch (Exception)
			{
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}

			return new SearchResult(simpleTrack, dsSearchResult?.Data);
		}
	}
}
