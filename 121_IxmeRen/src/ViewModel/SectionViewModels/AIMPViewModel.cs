/*
 * Sets up an AIMP section that only supports transfer. It has one Playlists tab holding a single
 * "Transfer" task, an empty command list and a "Reload" initial step bound to
 * Initial_Update_Playlists. Selecting the service and saving into it both only show the AIMP help,
 * with a separate help source for Mac.
 */
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.Resources;
using IxmeRen.ViewModel.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class AIMPViewModel : SectionViewModelBase
    {
        public AIMPViewModel(MainViewModelBase m) : base(m)
        {
            Title = "AIMP";
            RegState = RegistrationState.Unlogged;
            SourceType = DataSource.AIMP;
            CurrentVMType = VmType.ServiceOnlyTransfer;

            LogoKey = LogoStyleKey.Blank;

            //Task list
            var SaveLocal = new List<TaskBase_TaskItem>
            {
                new PlaylistTransfer_TaskItem("Transfer",
					DataSource.AIMP,
					LwTabStyleKey.ItemStylePlaylists)
            };
            //Tab
            var playlists_tab = new TabViewModelBase(m, TabsKey.Playlists.ToString(), LwTabStyleKey.ItemStylePlaylists, SaveLocal, new List<Command_TaskItem>(),
                initial: new Initial_TaskItem("Reload", Initial_Update_Playlists));
            Tabs.Add(playlists_tab);
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.AIMPHelp, MacHelps.AIMPHelp);
            // The method does no asynchronous work, so the result is always an already completed
            // true.
            return await Task.FromResult(true);
        }
        /// <summary>
        /// The items are ignored and nothing is written; the call only shows help and finishes at
        /// once.
        /// </summary>
        public override Task Transfer_SaveInTo(params object[] items)
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.AIMPHelp, MacHelps.AIMPHelp);
            return Task.CompletedTask;
        }
    }
}
