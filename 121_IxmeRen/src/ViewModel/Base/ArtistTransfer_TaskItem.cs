/*
 * Runs one artist transfer job. DoWork takes a list of artists. Search de-duplicates the list by
 * Title and asks the injected search delegate about each artist in turn. Send then hands the
 * collected results to the injected send delegate and reports the outcome. The two Title-keyed
 * dictionaries are the state shared between the steps: Search fills them, and Send consumes the
 * results map and replaces it with an empty one. Search must run before Send, because Send reads
 * Items and ArtistSearchItems as Search left them, while trial accounts are capped by a counter
 * kept in app settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.Model;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace IxmeRen.ViewModel.Base
{
    /// <summary>
    /// Class ArtistTransfer_TaskItem.
    /// </summary>
    /// <seealso cref="IxmeRen.ViewModel.Base.Transfer_TaskItem{IxmeRen.Model.IxmeRenArtist}" />
    internal class ArtistTransfer_TaskItem : Transfer_TaskItem<IxmeRenArtist>
    {
        /// <summary>
        /// Artists whose search came back empty, keyed by Title; it backs ArtistFaillItems and is
        /// created on first read.
        /// </summary>
        private Dictionary<string, List<IxmeRenArtist>> _albumFaillItems;

        /// <summary>
        /// Search results keyed by Title; this map is what Send passes to the send delegate.
        /// </summary>
        private Dictionary<string, IxmeRenArtistSearchResult> _albumSearchItems;

        public ArtistTransfer_TaskItem(string name,
            DataSource sourceType,
            LwTabStyleKey lw,
            Func<int, IxmeRenArtist, IProgress<ReportCount>, CancellationToken, Task<IxmeRenArtistSearchResult>>
                search,
            Func<Dictionary<string, IxmeRenArtistSearchResult>, int, IProgress<ReportCount>, CancellationToken, Task>
                send)
            : base(name, sourceType, lw)
        {
            SearchMetod = search;
            SendMetod = send;
        }

        /// <summary>
        /// Copies the title, source, Lw and both delegates but not the dictionaries, so the copy
        /// starts with empty result maps that are created on first use.
        /// </summary>
        public ArtistTransfer_TaskItem(ArtistTransfer_TaskItem item) : base(item.Title, item.SourceType, item.Lw)
        {
            SearchMetod = item.SearchMetod;
            SendMetod = item.SendMetod;
            Lw = item.Lw;
        }

        public Dictionary<string, List<IxmeRenArtist>> ArtistFaillItems
        {
            get => _albumFaillItems ?? (_albumFaillItems = new Dictionary<string, List<IxmeRenArtist>>());
            set
            {
                // Dictionary does not override Equals, so this is a reference check: assigning the
                // same instance raises no notification, while a different instance does.
                if (Equals(ArtistFaillItems, value)) return;
                _albumFaillItems = value;
                RaisePropertyChanged(nameof(ArtistFaillItems));
            }
        }

        public Dictionary<string, IxmeRenArtistSearchResult> ArtistSearchItems
        {
            get => _albumSearchItems ?? (_albumSearchItems = new Dictionary<string, IxmeRenArtistSearchResult>());
            set
            {
                if (Equals(ArtistSearchItems, value)) return;
                _albumSearchItems = value;
                RaisePropertyChanged(nameof(ArtistSearchItems));
            }
        }

        /// <summary>
        /// Gets the search metod.
        /// </summary>
        /// <value>The search metod.</value>
        public Func<int, IxmeRenArtist, IProgress<ReportCount>, CancellationToken, Task<IxmeRenArtistSearchResult>>
            SearchMetod { get; }

        /// <summary>
        /// Gets the send metod.
        /// </summary>
        /// <value>The send metod.</value>
        public Func<Dictionary<string, IxmeRenArtistSearchResult>, int, IProgress<ReportCount>, CancellationToken,
            Task> SendMetod
        { get; }

        /// <summary>
        /// Gets the application settings.
        /// </summary>
        /// <value>The application settings.</value>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// Works the specified parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public override async Task DoWork(params object[] parameters)
        {
            // parameters[0] must be a List of IxmeRenArtist; a wrong type throws outside the try
            // block, so nothing is logged or reported.
            var allplaylistItems = (List<IxmeRenArtist>)parameters[0];
            try
            {
                IsWorking = true;
                await Search(allplaylistItems); //start the task and wait here until it's done. 
                await Send(); //start the task and wait here until it's done. 
                IsWorking = false;
            }
#pragma warning disable CA1031
            catch (Exception ex)
#pragma warning restore CA1031
            {
                // Exceptions with this HResult are rethrown after a "Cancelled" report; all others
                // are logged and reported at the searching stage with an empty message, and in
                // both cases the count is that of the raw list, duplicates included.
                if (ex.HResult == -2146233029)
                {
                    _progressReport.Report(new ReportCount(allplaylistItems.Count, "Cancelled",
                        ReportType.Sended));
                    throw ex;
                }

                IxmeRenLogin.LogFiles(ex);
                _progressReport.Report(new ReportCount(allplaylistItems.Count, "",
                    ReportType.Searching));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="allItems"></param>
        /// <returns>Task.</returns>
        private async Task Search(List<IxmeRenArtist> allItems)
        {
            ArtistFaillItems.Clear();
            ArtistSearchItems.Clear();
            Progress = 0.0;
            Items = allItems;
            // GroupBy keeps groups in order of first appearance, so titles A, B, A give Items A,
            // B; an item with a null Title makes ToDictionary throw, which DoWork logs.
            var repeats =
                allItems
                    .GroupBy(x => x.Title)
                    .ToDictionary(x => x.Key, x => x.ToList());
            // and now remove it
            Items = repeats.Select(t => repeats[t.Key].FirstOrDefault()).ToList();

            for (var index = 0; index < Items.Count;)
            {
                var uiItem = Items[index];
                Token.ThrowIfCancellationRequested();
                // limit
                var HowMuchTransferred = AppSettings.GetValueOrDefault(nameof(HowMuchTodayTransferred), 0);
                // Trial limit: the stored counter is read before each artist, so a stored 25 is
                // not over the limit, that artist runs and the counter becomes 26, and the next
                // artist stores today's date under LastDayTransferred and ends the loop; non-trial
                // runs do not touch the counter.
                if (IxmeRenLogin.IsTrial)
                {
                    if (HowMuchTransferred > 25)
                    {
                        AppSettings.AddOrUpdateValue(nameof(LastDayTransferred), DateTime.Now.Date.ToString("d"));
                        break;
                    }

                    AppSettings.AddOrUpdateValue(nameof(HowMuchTodayTransferred), ++HowMuchTransferred);
                }

                // Add meets no duplicate key here because Items was de-duplicated by Title and
                // both maps were cleared at the start of Search.
                ArtistSearchItems.Add(uiItem.Title, new IxmeRenArtistSearchResult());
                ArtistFaillItems.Add(uiItem.Title, new List<IxmeRenArtist>());

                // The search delegate receives the loop index and a new artist built from the
                // title alone, not the original item.
                IxmeRenArtistSearchResult result = null;
                // search  
                result = await SearchMetod.Invoke(index, new IxmeRenArtist(uiItem.Title), _progressReport, Token); // start the task and wait here until it's done.

                foreach (var du in ArtistSearchItems.Where(t => t.Key == uiItem.Title).ToList())
                    ArtistSearchItems[du.Key] = result;
                // Each Title matches one entry; a missing or empty result list records the
                // original artist as failed, and any hit removes the entry, so ArtistFaillItems
                // ends up holding only failures.
                foreach (var du in ArtistFaillItems.Where(t => t.Key == uiItem.Title).ToList())
                {
                    if (result.ResultItems == null || result.ResultItems.Count == 0)
                        ArtistFaillItems[du.Key] = new List<IxmeRenArtist> { Items[index] };
                    else
                    {
                        ArtistFaillItems.Remove(du.Key);
                    }
                }

                RaisePropertyChanged("AlbumSearchItems");
                index++;
            }
        }

        private async Task Send()
        {
            try
            {
                Token.ThrowIfCancellationRequested();
                // The count passed here is the de-duplicated Items.Count; after the send the
                // results map is replaced by a new empty one, which raises the change
                // notification.
                if (ArtistSearchItems != null && ArtistSearchItems.Count > 0)
                    await SendMetod.Invoke(ArtistSearchItems, Items.Count, _progressReport, Token); // start the task and wait here until it's done.
                ArtistSearchItems = new Dictionary<string, IxmeRenArtistSearchResult>();
            }
#pragma warning disable CA1031
            catch (Exception ex)
#pragma warning restore CA1031
            {
                // A matching HResult ends Send with no final report; any other exception falls
                // through to the report below.
                if (ex.HResult == -2146233029)
                {
                    return;
                }
            }

            var successSendString = string.Empty;
            // For 3 items the message reads "3 artists successfully transferred", for 1 it is the
            // singular form, and for 0 it stays empty.
            if (Items.Count > 1)
            {
                successSendString = $"{Items.Count} artists successfully transferred";
            }
            else if (Items.Count == 1)
            {
                successSendString = "Artist successfully transferred";
            }

            //reporton it
            _progressReport.Report(new ReportCount(Items.Count, successSendString,
                ReportType.Sended));
        }
    }
}
