/*
 * Imports playlists from URLs the user enters. Web_NavigatingAsync receives the text as its first
 * argument; text with a newline is read as one URL per line, and lines that are not valid URIs are
 * skipped silently. A single invalid URL clears the selected tab instead. The collected links go
 * to ImportByLinkModel.GetAllPlaylist, and the returned playlists replace the tab's items on the
 * main thread before Initial_Setup runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.Data.Api;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class ImportByLinkViewModel : WebUrlViewModelBase
    {
        #region Properties and Variables
        private readonly ImportByLinkModel _importByLinkModel = new ImportByLinkModel();
        /// <summary>
        /// Cleared at the start of each import, so only the links of the current import are sent.
        /// </summary>
        private readonly List<Uri> _links = new List<Uri>();
        #endregion
        #region GENERAL
        public ImportByLinkViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Import by link";
            CurrentVMType = VmType.FileVM;
            SourceType = DataSource.ImportByLink;
            LogoKey = LogoStyleKey.ImportByLinkLogo;
        }
        public override async Task Web_NavigatingAsync(object s, object t)
        {

            // Captured before NavigateHome so every later update writes to this same tab
            // reference.
            var tab = SelectedTab;
            var items = new List<IxmeRenPlayList>();
            _links.Clear();

            NavigateHome();

            var currentUrlAddress = (string)s;
            Uri url = null;
            if (currentUrlAddress.Contains('\n')) // multiple urls importing
            {
                // Empty lines are dropped, so "a\n\nb" yields two candidates. If every line is
                // invalid, _links stays empty and is still passed to the model.
                var a = currentUrlAddress.Split('\n').Where(l2 => l2 != string.Empty);
                    foreach (var l in a)
                    {
                        try
                        {
                            url = new Uri(l);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        _links.Add(url);
                    }
            }
            else // simple url importing
            {
                try
                {
                    url = new Uri(currentUrlAddress);
                }
                catch (Exception)
                {
                    // Unlike the multi-line case, an invalid single URL sets the tab's items to
                    // null and returns without a message or a call to the model.
                    BeginInvokeOnMainThread(() => { tab.MediaItems = null; });
                    Initial_Setup();
                    return;
                }
                _links.Add(url);
            }

            try
            {
                // On failure items stays the empty list created above, so after the warning the
                // tab is replaced with an empty collection.
                items = await _importByLinkModel.GetAllPlaylist(_links);
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                ShowWarning(Texts.CantProcessWebUrl);
            }

            BeginInvokeOnMainThread(() =>
            {
                tab.MediaItems = new ObservableCollection<IxmeRenItemBase>(items);
            });
            Initial_Setup();
        }
        #endregion
    }
}
