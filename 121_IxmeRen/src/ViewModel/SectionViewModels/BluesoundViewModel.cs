using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Apis.Util;

using IxmeRen.Data.Api;

using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using IxmeRen.ViewModel.Base;

using Xamarin.Forms.Internals;

using static IxmeRen.Data.Api.Html;
using static IxmeRen.Data.MagicStrings;
using static IxmeRen.Data.MissingFuncs;
using static IxmeRen.ViewModel.Base.IxmeRenViewModelBase;

using LogOut = IxmeRen.ViewModel.Base.LogOut_TaskItem;
using Init = IxmeRen.ViewModel.Base.Initial_TaskItem;
using Task_Item = IxmeRen.ViewModel.Base.TaskBase_TaskItem;
using PlsTr = IxmeRen.ViewModel.Base.PlaylistTransfer_TaskItem;
using LwTabStyleKey = IxmeRen.Enum.LwTabStyleKey;
using IxmeRen.Enum;
using IxmeRen.Lib.MusicBrainz.Http.Commands;
using GalaSoft.MvvmLight.Command;
using IxmeRen.Data.Migrations;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using static IxmeRen.Data.Api.AppStaticMsgBoxFile;

namespace IxmeRen.ViewModel.SectionViewModels
{
    /// <summary>
    /// Transfer-only target with no logo and an unlogged state. Selecting it or saving into it
    /// shows help only.
    /// </summary>
    public class BluesoundViewModel : SectionViewModelBase
    {
        public BluesoundViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Bluesound";
            RegState = RegistrationState.Unlogged;
            SourceType = DataSource.Bluesound;
            CurrentVMType = VmType.ServiceOnlyTransfer;
            
            LogoKey = LogoStyleKey.Blank;

            // The single Playlists tab has one task, Transfer. Reload runs
            // Initial_Update_Playlists.
            var task_items = new List<Task_Item>()
            {
                new PlsTr("Transfer", SourceType, LwTabStyleKey.ItemStylePlaylists)
            };

            var tabPlaylists = new TabViewModelBase(m, TabsKey.Playlists.ToString(), LwTabStyleKey.ItemStylePlaylists,
                task_items, new List<Command_TaskItem>(), new Init("Reload", Initial_Update_Playlists));

            Tabs.Add(tabPlaylists);
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            // Passes separate help text for Mac.
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.BluesoundHelp, _macHelp: MacHelps.BluesoundHelp);
            return await Task.FromResult(true).ConfigureAwait(false);
        }

        /// <summary>
        /// The items are ignored and nothing is sent to the player. The user sees the transfer help
        /// instead.
        /// </summary>
        public override Task Transfer_SaveInTo(params object[] items)
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.BluesoundHelp, _macHelp: MacHelps.BluesoundHelp);
            return Task.CompletedTask;
        }
    }
}
