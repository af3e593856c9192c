/*
 * Sets up the Virtual DJ section as a service-only transfer target with one Playlists tab. The tab
 * reloads through Initial_Update_Playlists and carries one PlaylistTransfer item tagged with
 * DataSource.VirtualDJ. Selecting the service or saving into it only routes the Virtual DJ help
 * entries to ShowTransferToHelpOnDemand.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.Enum;
using IxmeRen.ViewModel.Base;
using IxmeRen.ViewModel.Base.RubberBankClasses;
using IxmeRen.ViewModel.MainVMN;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class VirtualDJViewModel : SectionViewModelBase
    {
        public VirtualDJViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Virtual DJ";
            RegState = RegistrationState.Unlogged;

            SourceType = DataSource.VirtualDJ;

            CurrentVMType = VmType.ServiceOnlyTransfer;

            LogoKey = LogoStyleKey.Blank;

            var initTask = new Initial_TaskItem("Reload", Initial_Update_Playlists);

            var transferTask = new List<TaskBase_TaskItem>
            {
                new PlaylistTransfer_TaskItem("Transfer", SourceType, LwTabStyleKey.ItemStylePlaylists, null, null)
            };

            var tabPlaylists = new TabViewModelBase( m,
                                                    TabsKey.Playlists.ToString(),
                                                    LwTabStyleKey.ItemStylePlaylists,
                                                    transferTask,
                                                    new List<Command_TaskItem>(),
                                                    initTask,
                                                    null,
                                                    null);

            Tabs.Add( tabPlaylists );
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.VirtualDJHelp, MacHelps.VirtualDJHelp);

            // Selection always reports success, so the caller carries on whatever the help step
            // showed.
            return await Task.FromResult(true);
        }

        public override Task Transfer_SaveInTo(params object[] items)
        {
            // The items passed in are not used. The returned task is already complete, so awaiting
            // it does not wait on any save.
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.VirtualDJHelp, MacHelps.VirtualDJHelp);
            return Task.CompletedTask;
        }
    }
}
