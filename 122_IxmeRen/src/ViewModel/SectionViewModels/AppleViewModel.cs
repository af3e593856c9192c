/*
 * Connects the Apple Music section to the shared section workflow: signing in, loading the user's
 * playlists into MediaItems, searching tracks and creating playlists from the matches.
 * RunAuthentication and SaveInto both check for a music user token. Without one, they fetch a
 * login link into Url and open the login page, and Web_Navigated later either resumes the pending
 * send or loads playlists, depending on IsSending. InitialSetup fetches playlist summaries, then
 * each full playlist, and merges entries that share an Id. Worker_Send turns each result list into
 * one new playlist built from the first match of each track.
 */
using AmazonMusic;
using GalaSoft.MvvmLight;
using LibApple;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
	public sealed class AppleViewModel : SectionViewModelBase
	{
		public AppleViewModel(MainViewModelBase m) : base(m)
		{
			Title = "Apple Music";
			LoadBT = "Login Apple Music";
			SourceType = Enum.DataSource.AppleMusic;
			LogoKey = "AppleLogo";
			// The two modes differ only in their delegate: "Quick transfer" keeps search hits in
			// the order returned, and "Normal transfer" sorts them.
			SearchMetods.Add(new SimpleSearchTask("Quick transfer", SourceType, Worker_NSearch, true));
			SearchMetods.Add(new SimpleSearchTask("Normal transfer", SourceType, Worker_Search, true));
		}

		public override async Task<bool> RunAuthentication()
		{
			// Marks this section as the one waiting for login before any navigation happens.
			MainViewModel.NeedLogin = this;
			await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
			// A null Token and an empty MusicUserToken both lead to the login path.
			if (string.IsNullOrEmpty(AppleUser.Token?.MusicUserToken))
			{
				Url = await AppleUser.GetLink();
				await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
			}
			else
			{
				// With a token already held, the login page is skipped and playlists load at once;
				// the method returns false in both branches.
				await InitialSetup(null);
			}

			return false;
		}

		public override async Task<bool> InitialSetup(object user)
		{
			try
			{
				await BeginInvokeOnMainThread(() => MediaItems.Clear());
				((ObservableObject)MainViewModel).RaisePropertyChanged("InitialSetup");
				var mana = new List<ApplePlayList>();
				var Items = new List<PlayListUiItem>();
				// A null response ends setup with a message and a false result.
				var userPlayLists = await AppleUser.GetApplePlayListInfo();
				if (userPlayLists == null)
				{
					ShowMessage("Unable to load playlist data, please contact support@company.example");
					return false;
				}

				// Each summary id needs its own fetch; a failed fetch is written to the console
				// and skipped, so one bad playlist does not stop the rest.
				foreach (var playlist in userPlayLists?.Data)
				{
					try
					{
						if (string.IsNullOrEmpty(playlist?.Id)) continue;
						var pl = await AppleUser.GetApplePlayList(playlist?.Id);
						mana.Add(pl);
					}
					catch (Exception e)
					{
						Console.WriteLine(e);
					}
				}

				foreach (var pl in mana)
				{
					foreach (var pl_ in pl.Data)
					{
						// Playlists without tracks are left out of the list.
						if (pl_.Relationships.Tracks.Data.Count == 0) continue;
						// A repeated Id adds its tracks to the existing item instead of creating a
						// second one; for example, two responses that both hold id X with 3 and 2
						// tracks give one item with 5 tracks.
						if (Items.Any(t => t.Id == pl_.Id))
						{
							Items.FirstOrDefault(t => t.Id == pl_.Id)
								?.AllTracks.AddRange(
									PlayListUiItem.GetSimpleTracks(
										pl_.Relationships.Tracks.Data.Select(p => p.Attributes).ToList()));
						}
						else
						{
							Items.Add(new PlayListUiItem
							{
								Name = pl_.Attributes.Name,
								Id = pl_.Id,
								AllTracks = PlayListUiItem.GetSimpleTracks(pl_.Relationships.Tracks.Data
									.Select(p => p.Attributes).ToList())
							});
						}
					}
				}

				// The whole bound collection is replaced in one step on the main thread.
				await BeginInvokeOnMainThread(() => MediaItems = new ObservableCollection<PlayListUiItem>(Items));
				base.InitialSetup(user);
				// An empty account still returns true after the message.
				if (Items.Count == 0) ShowMessage("No playlists found in this Apple account");
			}
			catch (Exception e)
			{
				ShowMessage("Unable to load playlist data, please contact support@company.example \n " + e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// IsSending marks a pending send, so that Web_Navigated releases WaitAuthentication
		/// instead of reloading playlists once login completes.
		/// </summary>
		public override Task SaveInto(List<PlayListUiItem> items, CancellationToken token = default)
		{
			IsSending = true;
			if (string.IsNullOrEmpty(AppleUser.Token?.MusicUserToken))
			{
				// SaveInto is not async, so the login link is fetched by blocking on the task.
				Url = AppleUser.GetLink().GetAwaiter().GetResult();
				BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginPage"));
			}
			else
			{
				// With a token already present, the wait is released at once and no login happens.
				WaitAuthentication.Set();
				IsSending = false;
			}

			// The worker starts in both branches; Unwrap returns the inner task, so callers await
			// the real work and not just its launch.
			return Task.Factory.StartNew(() => Worker_DoWorkAsync(items, token), TaskCreationOptions.LongRunning).Unwrap();
		}

		protected override async Task<bool> Worker_Prepare()
		{
			return !string.IsNullOrEmpty(AppleUser.Token?.MusicUserToken);
		}

		public override async void Web_NavigatingAsync(object s, object t)
		{
		}

		/// <summary>
		/// Runs after the login page finishes; IsSending tells a login started by SaveInto apart
		/// from one started by RunAuthentication.
		/// </summary>
		public override async Task Web_Navigated(object s, object t)
		{
			await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("HomePage"));
			if (IsSending)
			{
				WaitAuthentication.Set();
				IsSending = false;
			}
			else
			{
				await InitialSetup(s);
			}
		}

		protected override async Task<AddResult> Worker_Send(ObservableCollection<UiResultList> result, int index,
			IProgress<ReportCount> progressReport, CancellationToken token)
		{
			progressReport.Report(new ReportCount(index, "Adding tracks to playlist, please wait", ReportType.Report));
			foreach (var tf in result.ToList())
			{
				// Only the first search hit of each track is used, and tracks without hits are
				// dropped; for example, 10 tracks with 2 unmatched give a playlist of 8.
				var ids = tf.Result.Where(t => t.ResultItems != null)
					.Select(t => t?.ResultItems?.FirstOrDefault()?._appleItemSearchResult)
					.Where(d => d != null)
					.ToList();
				var b = new Relationships();
				b.Tracks = new Tracks();
				b.Tracks.Data = new List<Datum>(ids);
				// Each playlist is named after the result list's key.
				await AppleUser.CreatePlaylist(tf.key, b);
			}

			progressReport.Report(new ReportCount(index, "Done", ReportType.Report));
			return null;
		}

		private async Task<SearchResult> Worker_NSearch(int index, SimpleTrack simpleTrack,
			IProgress<ReportCount> arg3, CancellationToken token)
		{
			// The query is the track and the artist joined by a space, such as "Song Artist".
			var sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
			AppleSearchResult aSearchResult = null;
			try
			{
				token.ThrowIfCancellationRequested();
				aSearchResult = await AppleUser.SearchTrack(sCriteria);
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}
			catch (Exception)
			{
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}

			return new SearchResult(simpleTrack, aSearchResult);
		}

		public override async Task<SearchResult> Worker_Search(int index, SimpleTrack simpleTrack,
			IProgress<ReportCount> arg3, CancellationToken token)
		{
			var sCriteria = simpleTrack.Track + " " + simpleTrack.Artist;
			AppleSearchResult aSearchResult = null;
			try
			{
				token.ThrowIfCancellationRequested();
				aSearchResult = await AppleUser.SearchTrack(sCriteria);
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}
			catch (Exception)
			{
				arg3.Report(new ReportCount(index, "Searching: " + sCriteria + " ", ReportType.Searching));
			}

			var result = new SearchResult(simpleTrack, aSearchResult);
			// Sorting happens only when there are result items.
			if (result.ResultItems != null) result.Sort();
			return result;
		}
	}
}
