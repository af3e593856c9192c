/*
 * Defines the Traktor section as a transfer-only service. The constructor marks it unlogged with a
 * blank logo and builds one Playlists tab. That tab reloads through Initial_Update_Playlists and
 * has a single transfer task tagged with this section's source type. Selecting the service and
 * saving into it both just pass the Traktor help entries to ShowTransferToHelpOnDemand, so nothing
 * is written from this class.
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
    public class TraktorViewModel : SectionViewModelBase
    {
        public TraktorViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Traktor";
            RegState = RegistrationState.Unlogged;
            // SourceType has to be assigned before transferTask is built below, because its value
            // at that moment is passed into the transfer item.
            SourceType = DataSource.Traktor;
            CurrentVMType = VmType.ServiceOnlyTransfer;
            LogoKey = LogoStyleKey.Blank;

            var initTask = new Initial_TaskItem("Reload", Initial_Update_Playlists);

            var transferTask = new List<TaskBase_TaskItem>
            {
                new PlaylistTransfer_TaskItem("Transfer", SourceType, LwTabStyleKey.ItemStylePlaylists, null, null)
            };

            var tabPlaylists = new TabViewModelBase(m,
                TabsKey.Playlists.ToString(),
                LwTabStyleKey.ItemStylePlaylists,
                transferTask,
                new List<Command_TaskItem>(),
                initTask,
                null,
                null);

            Tabs.Add(tabPlaylists);
        }

        public override async Task<bool> IsServiceSelectedAsync()
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.TraktorHelp, MacHelps.TraktorHelp);

            return await Task.FromResult(true);
        }

        public override Task Transfer_SaveInTo(params object[] items)
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.TraktorHelp, MacHelps.TraktorHelp);
            return Task.CompletedTask;
        }
    }
}
