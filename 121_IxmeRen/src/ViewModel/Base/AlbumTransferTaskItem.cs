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
    /// Class AlbumTransferTask.
    /// </summary>
    /// <seealso cref="IxmeRen.ViewModel.Base.Transfer_TaskItem{IxmeRen.Model.IxmeRenAlbum}" />
    public class AlbumTransferTaskItem : Transfer_TaskItem<IxmeRenAlbum>
    {
        private Dictionary<string, List<IxmeRenSimpleTrack>> _albumFaillItems;

        private Dictionary<string, IxmeRenAlbumSearchResult> _albumSearchItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumTransferTaskItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="lw">The lw.</param>
        /// <param name="search">The search.</param>
        public AlbumTransferTaskItem(string name,
            DataSource sourceType,
            LwTabStyleKey lw,
            Func<int, IxmeRenAlbum, IProgress<ReportCount>, CancellationToken, Task<IxmeRenAlbumSearchResult>>
                search,
            Func<Dictionary<string, IxmeRenAlbumSearchResult>, int, IProgress<ReportCount>, CancellationToken, Task>
                send)
            : base(name, sourceType, lw)
        {
            SearchMetod = search;
            SendMetod = send;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumTransferTaskItem" /> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public AlbumTransferTaskItem(AlbumTransferTaskItem item) : base(item.Title, item.SourceType, item.Lw)
        {
            SearchMetod = item.SearchMetod;
            SendMetod = item.SendMetod;
            Lw = item.Lw;
        }

        public Dictionary<string, List<IxmeRenSimpleTrack>> AlbumFaillItems
        {
            get => _albumFaillItems ?? (_albumFaillItems = new Dictionary<string, List<IxmeRenSimpleTrack>>());
            set
            {
                if (Equals(_albumFaillItems, value)) return;
                _albumFaillItems = value;
                RaisePropertyChanged(nameof(AlbumFaillItems));
            }
        }

        public Dictionary<string, IxmeRenAlbumSearchResult> AlbumSearchItems
        {
            get => _albumSearchItems ?? (_albumSearchItems = new Dictionary<string, IxmeRenAlbumSearchResult>());
            set
            {
                if (Equals(_albumSearchItems, value)) return;
                _albumSearchItems = value;
                RaisePropertyChanged(nameof(AlbumSearchItems));
            }
        }

        /// <summary>
        /// Gets the search metod.
        /// </summary>
        /// <value>The search metod.</value>
        public Func<int, IxmeRenAlbum, IProgress<ReportCount>, CancellationToken, Task<IxmeRenAlbumSearchResult>>
            SearchMetod { get; }

        /// <summary>
        /// Gets the send metod.
        /// </summary>
        /// <value>The send metod.</value>
        public Func<Dictionary<string, IxmeRenAlbumSearchResult>, int, IProgress<ReportCount>, CancellationToken,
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
            // parameters[0] must be a List of IxmeRenAlbum; any other type throws
            // InvalidCastException here, before the try block, so nothing is logged or reported.
            var allplaylistItems = (List<IxmeRenAlbum>)parameters[0];
            try
            {
                IsWorking = true;
                // An optional second parameter set to true only marks WeSearchFailed before the
                // same search and send run; a missing or non-bool value takes the plain path.
                if (parameters.Length > 1 && parameters[1] is bool && (bool)parameters[1])
                {
                    WeSearchFailed = true;
                    await Search(allplaylistItems); //start the task and wait here until it's done. 
                    await Send(); //start the task and wait here until it's done. 
                }
                else
                {
                    await Search(allplaylistItems); //start the task and wait here until it's done. 
                    await Send(); //start the task and wait here until it's done. 
                }

                // IsWorking is reset here on success and at the start of the catch block on failure.
                IsWorking = false;
            }
#pragma warning disable CA1031
            catch (Exception ex)
#pragma warning restore CA1031
            {
                IsWorking = false;
                // -2146233029 is the HResult of OperationCanceledException, so cancellation is
                // reported as "Cancelled" and rethrown, while other errors are logged and
                // swallowed.
                if (ex.HResult == -2146233029)
                {
                    _progressReport.Report(new ReportCount(allplaylistItems.Count, "Cancelled",
                        ReportType.Sended));
                    // Writing "throw ex" resets the stack trace to this line, whereas a bare
                    // "throw" would keep it.
                    throw ex;
                }

                IxmeRenLogin.LogFiles(ex);
                _progressReport.Report(new ReportCount(allplaylistItems.Count, "",
                    ReportType.Searching));
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="allplaylistItems"></param>
        /// <returns>Task.</returns>
        private async Task Search(List<IxmeRenAlbum> allplaylistItems)
        {
            // Both result maps are cleared at the start so that a rerun of the same task item does
            // not carry over the keys of the previous run, which would make Add throw.
            AlbumFaillItems.Clear();
            AlbumSearchItems.Clear();
            Progress = 0.0;
            // Items first holds the full list and is then replaced by one album per NameToSend, so
            // the send count and the success message count distinct names, not the input size.
            Items = allplaylistItems;
            // get repeats
            var repeats =
                allplaylistItems
                    .GroupBy(x => x.NameToSend)
                    .ToDictionary(x => x.Key, x => x.ToList());
            // and now remove it
            Items = repeats.Select(t => repeats[t.Key].FirstOrDefault()).ToList();
            // The index only advances at the bottom, so a break on the trial cap leaves it at the
            // number of albums already searched.
            for (var index = 0; index < Items.Count;)
            {
                // limit
                var HowMuchTransferred = AppSettings.GetValueOrDefault(nameof(HowMuchTodayTransferred), 0);
                // The daily counter is checked and incremented per album before searching, so a
                // trial user gets about 26 searches while the stored count is 0 through 25; for
                // example, a stored 26 stops the loop at once.
                if (IxmeRenLogin.IsTrial)
                {
                    if (HowMuchTransferred > 25)
                    {
                        // Only the date is stored when the cap is hit; this loop never resets the
                        // counter, so whatever reads LastDayTransferred has to clear it.
                        AppSettings.AddOrUpdateValue(nameof(LastDayTransferred), DateTime.Now.Date.ToString("d"));
                        break;
                    }

                    AppSettings.AddOrUpdateValue(nameof(HowMuchTodayTransferred), ++HowMuchTransferred);
                }

                var uiItem = Items[index];
                // Cancellation is checked after the trial counter has already been incremented for
                // this album.
                Token.ThrowIfCancellationRequested();
                // Keys are NameToSend, as de-duplication used, so two albums of the same Title both
                // get their entries.
                AlbumSearchItems.Add(uiItem.NameToSend, new IxmeRenAlbumSearchResult());
                AlbumFaillItems.Add(uiItem.NameToSend, new List<IxmeRenSimpleTrack>());

                // search
                var result = await SearchMetod.Invoke(index, uiItem, _progressReport, Token); // start the task and wait here until it's done.

                // The key was just added, so this matches exactly one entry; it replaces the
                // placeholder result with the real one.
                foreach (var du in AlbumSearchItems.Where(t => t.Key == uiItem.NameToSend).ToList())
                    AlbumSearchItems[du.Key] = result;
                foreach (var du in AlbumFaillItems.Where(t => t.Key == uiItem.NameToSend).ToList())
                {
                    // An album with no search hits keeps all its tracks in the failure map, and
                    // one with hits is removed, so afterwards AlbumFaillItems holds only failures.
                    if (result.ResultItems == null || result.ResultItems.Count == 0)
                        AlbumFaillItems[du.Key] = Items[index].AllTracks;
                    else
                    {
                        AlbumFaillItems.Remove(du.Key);
                    }
                }

                // response
                RaisePropertyChanged(nameof(AlbumSearchItems));
                index++;
            }
        }

        /// <summary>
        /// Sends this instance.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task Send()
        {
            try
            {
                Token.ThrowIfCancellationRequested();
                // Send is skipped when nothing was searched, for example on an empty input or when
                // the trial cap broke the loop before the first album, but the success message is
                // still reported.
                if (AlbumSearchItems != null && AlbumSearchItems.Count > 0)
                    await SendMetod
                        .Invoke(AlbumSearchItems, Items.Count, _progressReport, Token); // start the task and wait here until it's done.
                // A new map replaces the search results after sending so the UI is notified and
                // old results are not resent.
                AlbumSearchItems = new Dictionary<string, IxmeRenAlbumSearchResult>();
            }
#pragma warning disable CA1031
            catch (Exception ex)
#pragma warning restore CA1031
            {
                IxmeRenLogin.LogFiles(ex);
                // A cancellation during send returns without a success report; any other error is
                // logged and still ends in a "successfully transferred" report.
                if (ex.HResult == -2146233029)
                {
                    return;
                }
            }

            var successSendString = string.Empty;
            // With zero items the message stays empty but a Sended report is still raised with
            // count 0.
            if (Items.Count > 1)
            {
                successSendString = $"{Items.Count} albums successfully transferred";
            }
            else if (Items.Count == 1)
            {
                successSendString = "Album successfully transferred";
            }

            //reporton it
            _progressReport.Report(new ReportCount(Items.Count, successSendString,
                ReportType.Sended));
        }
    }
}
