/*
 * Tracks one transfer's progress as a fraction from 0 to 1. Reports posted through _progressReport
 * reach Worker_ProgressChanged, which gives 60% of the bar to searching steps and 40% to other
 * steps, spread per item or, for playlists, per track. Cancel stops the work through the base
 * TokenSource.
 */
using GalaSoft.MvvmLight;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.ViewModel.Base
{
    public class Transfer_TaskItem<T> : TaskBase_TaskItem
    {
        List<T> items = new List<T>();

        public Transfer_TaskItem(string name, DataSource sourceType, LwTabStyleKey lw)
             : base(name, sourceType, lw)
        {
            // Progress<T> posts each report to the synchronization context that is current when
            // this constructor runs.
            _progressReport = new Progress<ReportCount>(Worker_ProgressChanged);
        }

        public List<T> Items
        {
            get { return items; }
            set
            {
                // Assigning the same or an equal list raises no change notification.
                if (object.Equals(items, value)) return;
                items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        protected virtual void Worker_ProgressChanged(ReportCount i)
        {
            try
            {
                double singleProgress, refreshProgress;

                if (Items is List<IxmeRenPlayList> list)
                {
                    // For example, playlists with 3 and 2 tracks give 5 steps, so each Searching
                    // report adds 0.12 and refreshProgress is 0.08.
                    singleProgress = (60D / list.Sum(x => x.AllTracks.Count)) / 100;
                    refreshProgress = (40D / list.Sum(x => x.AllTracks.Count)) / 100;
                }
                else
                {
                    singleProgress = (60D / Items.Count) / 100;
                    refreshProgress = (40D / Items.Count) / 100;
                }

                switch (i.Type)
                {
                    case ReportType.Searching:
                        Progress += singleProgress;
                        break;
                    case ReportType.Sended:
                        // Sended jumps straight to completion, whatever was added before.
                        Progress = 1;
                        break;
                    default:
                        // Other report types add refreshProgress scaled by the report's Index.
                        Progress += (refreshProgress * i.Index);
                        break;
                }

                Message = i.Message;

                Messager.Invoke();
            }
            catch (Exception ex)
            {
                // Exceptions are logged here rather than reaching the context the progress
                // callback runs on.
                IxmeRenLogin.LogFiles(ex, "", false);
            }
        }

        public Progress<ReportCount> _progressReport;

        public void Cancel() => TokenSource.Cancel();
    }
}
