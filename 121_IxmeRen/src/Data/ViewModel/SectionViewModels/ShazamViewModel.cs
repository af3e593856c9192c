/*
 * Shazam section view model that sets a title, a source type and a logo, and adds no tabs.
 * Selecting it always navigates to the home page and then to the login page, and returns false.
 * Initial_Setup does no loading and returns true. A navigation event calls only
 * ShowUltimateMessageOnDemand.
 */
using IF.Lastfm.Core.Api.Enums;
using IF.Lastfm.Core.Objects;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using IxmeRen.Resource;
using IxmeRen.ViewModel.Base;
using IxmeRen.Model;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.DeezerConnector;

namespace IxmeRen.Data.ViewModel.SectionViewModels
{
    public class ShazamViewModel : SectionViewModelBase
    {
        #region ==================== Constructor and Init

        public ShazamViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Shazam";
            SourceType = Enum.DataSource.Shazam;
            LogoKey = (Enum.LogoStyleKey)Enum.LogoStyleKey.ShazamLogo;
        }

        #endregion

        #region ==================== Init

        /// <summary>
        /// Runs the base setup when the selected tab already has items and no forced update is
        /// asked for. Otherwise it falls through to Initial_Setup, which returns true without
        /// loading anything.
        /// </summary>
        private async Task<bool> Initial_Update_Playlist(bool forceUpdate = false)
        {
            if (SelectedTab.MediaItems.Count != 0 && !forceUpdate)
            {
                base.Initial_Setup();
                return true;
            }

            return await Initial_Setup();
        }

        /// <summary>
        /// Sets NeedLogin to this section before the two navigations run, so the login page can
        /// tell which section asked.
        /// </summary>
        public override async Task<bool> IsSelected()
        {
            try { 
                MainViewModel.NeedLogin = this;

                // Navigation always goes to HomePage first and then to LoginPassPage, whatever the
                // login state.
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("LoginPassPage"); });
                return false;
            }
            catch (Exception e)
            {
                Api.IxmeRenLogin.LogFiles(e);

                return false;
            }
        }

        public override async Task<bool> Initial_Setup()
        {
            return true;
        }


        #endregion
        
        #region Transfer
        public async override Task Transfer_SaveInTo(List<IxmeRenPlayList> items, CancellationToken token)
        {
        }


        #endregion

        /// <summary>
        /// Ignores both arguments and only calls ShowUltimateMessageOnDemand; no sign-in takes
        /// place.
        /// </summary>
        public override async Task Web_NavigatingAsync(object s, object t)
        {
            ShowUltimateMessageOnDemand();
        }

        #region Search

        public override bool IsAuthentication()
        {
            throw new NotImplementedException();
        }

        public override Task<IxmeRenSearchResult> Transfer_Search(int index, IxmeRenSimpleTrack ixmeRenSimpleTrack, IProgress<ReportCount> arg3, CancellationToken token)
        {
            throw new NotImplementedException();
        }
        
        protected override Task Transfer_Send(IxmeRenSearchResultDictionary result, int index, IProgress<ReportCount> progressReport, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
