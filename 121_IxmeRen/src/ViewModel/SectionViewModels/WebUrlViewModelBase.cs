/*
 * Base for sections that import playlists from a web link rather than reading them from a
 * signed-in account. The constructor builds one Playlists tab with no tasks and a single "Open"
 * command, and turns transfer off. Both "Reload" and service selection register this section as
 * the one needing login and then navigate to the import-by-link page. The three message properties
 * hold text and a link for the view, and raise change notifications only when the value actually
 * changes.
 */
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.Resources;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public abstract class WebUrlViewModelBase : SectionViewModelBase
    {
        #region Property
        string webUrlMessageExtended;
        public string WebUrlMessageExtended
        {
            get { return webUrlMessageExtended; }
            set
            {
                // The ordinal comparison means that setting an identical string, or setting null
                // when the field is already null, returns early with no notification.
                if (string.Equals(webUrlMessageExtended, value, StringComparison.Ordinal))
                    return;
                webUrlMessageExtended = value;
                RaisePropertyChanged();
            }
        }
        string webUrlMessageLink;
        public string WebUrlMessageLink
        {
            get { return webUrlMessageLink; }
            set
            {
                if (string.Equals(webUrlMessageLink, value, StringComparison.Ordinal))
                    return;
                webUrlMessageLink = value;
                RaisePropertyChanged();
            }
        }
        string webUrlMessageExtendedMac;
        public string WebUrlMessageExtendedMac
        {
            get { return webUrlMessageExtendedMac; }
            set
            {
                if (string.Equals(webUrlMessageExtendedMac, value, StringComparison.Ordinal))
                    return;
                webUrlMessageExtendedMac = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        public WebUrlViewModelBase(MainViewModelBase m) : base(m)
        {
            RegState = RegistrationState.Unlogged;
            CurrentVMType = VmType.Service;
            //Command list
            var Commands = new List<Command_TaskItem>{new Command_TaskItem("Open", Command_OpenPlaylist)    //Open in browser
			};

            // Sections built on this base only open playlists by link, so they are never offered
            // as a transfer target.
            IsTransferAvailable = false;

            var playlists_tab = new TabViewModelBase(m, TabsKey.Playlists.ToString(), LwTabStyleKey.ItemStylePlaylists,
                tasks: new List<TaskBase_TaskItem>(),
                commands_list_alt: Commands,
                initial: new Initial_TaskItem("Reload", Initial_Update_Playlists));
            Tabs.Add(playlists_tab);
        }

        /// <summary>
        /// forceUpdate is ignored, so every reload repeats the navigation to the link page.
        /// </summary>
        public void Initial_Update_Playlists(bool forceUpdate = false)
        {
            SelectService();
        }

        #region AuthLogic
        public override void SelectService()
        {
            // NeedLogin is assigned before the navigation is queued, so it is already set when the
            // page opens.
            MainViewModel.NeedLogin = this;
            // The navigation is posted to the main thread, so this method can return before the
            // page change happens.
            BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("ImportByLinkPage"); });
        }
        #endregion
    }
}
