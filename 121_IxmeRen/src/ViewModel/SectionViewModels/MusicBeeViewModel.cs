/*
 * Sets up MusicBee as a transfer-only target with no login and a blank logo. One Playlists tab
 * holds a single Transfer task and a Reload initial task that calls Initial_Update_Playlists.
 * Selecting the service and saving into it both just hand the MusicBee help entries to
 * ShowTransferToHelpOnDemand.
 */
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MusicBeeViewModel : SectionViewModelBase
    {
        public MusicBeeViewModel(MainViewModelBase m) : base(m)
        {
            Title = "MusicBee";
            RegState = Enum.RegistrationState.Unlogged;
            SourceType = Enum.DataSource.MusicBee;
            CurrentVMType = Enum.VmType.ServiceOnlyTransfer;
            LogoKey = Enum.LogoStyleKey.Blank;
            // The Transfer task carries this section's SourceType and the same playlist item style
            // as its tab.
            var taskPlaylists = new PlaylistTransfer_TaskItem("Transfer", SourceType, Enum.LwTabStyleKey.ItemStylePlaylists);

            Tabs.Add(new TabViewModelBase(m, TabsKey.Playlists.ToString(),
                Enum.LwTabStyleKey.ItemStylePlaylists,
                tasks_: new System.Collections.Generic.List<TaskBase_TaskItem>
                {
                    taskPlaylists
                },
                commands: new System.Collections.Generic.List<Command_TaskItem>(),
                initial_Task: new Initial_TaskItem("Reload", Initial_Update_Playlists)));

        }

        /// <summary>
        /// Reports the service as selected right after the help is shown, without any login step.
        /// </summary>
        public override async Task<bool> IsServiceSelectedAsync()
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.MusicBeeHelp, MacHelps.MusicBeeHelp);
            return await Task.FromResult(true).ConfigureAwait(false);
        }

        /// <summary>
        /// No transfer happens here; after the help is shown, an already completed task is
        /// returned.
        /// </summary>
        public override Task Transfer_SaveInTo(params object[] items)
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.MusicBeeHelp, MacHelps.MusicBeeHelp);
            return Task.CompletedTask;
        }

    }
}
