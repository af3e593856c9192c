/*
 * Sets up MediaMonkey as a transfer-only target with no login and a blank logo. A single Playlists
 * tab carries one Transfer task and a Reload initial task backed by Initial_Update_Playlists.
 * Selecting the service and saving into it both do nothing but pass the MediaMonkey help entries
 * to ShowTransferToHelpOnDemand.
 */
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class MediaMonkeyViewModel : SectionViewModelBase
    {
        public MediaMonkeyViewModel(MainViewModelBase m) : base(m)
        {
            Title = "MediaMonkey";
            RegState = Enum.RegistrationState.Unlogged;
            SourceType = Enum.DataSource.MediaMonkey;
            LogoKey = Enum.LogoStyleKey.Blank;
            CurrentVMType = Enum.VmType.ServiceOnlyTransfer;


            // The Transfer task is tagged with this section's SourceType and the playlist item
            // style used by the tab below.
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
        /// Returns true after the help is shown, without opening any login page.
        /// </summary>
        public override async Task<bool> IsServiceSelectedAsync()
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.MediaMonkeyHelp, MacHelps.MediaMonkeyHelp);
            return await Task.FromResult(true);
        }


        /// <summary>
        /// Nothing is written here; the help is shown and an already completed task is returned.
        /// </summary>
        public override Task Transfer_SaveInTo(params object[] items)
        {
            ShowTransferToHelpOnDemand(AppStaticMsgBoxFile.MediaMonkeyHelp, MacHelps.MediaMonkeyHelp);
            return Task.CompletedTask;
        }
    }
}
