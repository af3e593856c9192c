/*
 * Runs an Instagram upload that may need a login first. Transfer_SaveInTo either opens the login
 * page or, if the client is already authenticated, releases WaitAuthentication at once. Either way
 * it then starts Transfer_DoWork on a long-running task, which waits on that signal, leaves the
 * login page if it is still shown, and uploads the first parameter. Web_NavigatingAsync handles
 * the login form: on success it either releases a pending upload, which IsSending marks, or flags
 * the section as authenticated and runs Initial_Setup.
 */
using IxmeRen.Data;
using IxmeRen.Base.Authentication;
using System;
using System.Threading.Tasks;
using IxmeRen.Lib.SharaSocialNetwork.Instagram;
using IxmeRen.ViewModel;
using IxmeRen.ViewModel.Configure;
using IxmeRen.ViewModel.Base;
using IxmeRen.Lib.MessageBoxData;

namespace IxmeRen.Data.ViewModel.SectionViewModels
{
    public class InstagramViewModel : SectionViewModelBase
    {
        public InstagramViewModel(MainViewModelBase m)
            : base(m)
        {
            Title = "Instagram";
            LoginPassPageFirstField = "UserName";
            CurrentVMType = Enum.VmType.Service;
        }

        public override Task Transfer_SaveInTo(params object[] items)
        {
            IsSending = true;
            if (!InstagramClient.IsAuth)
            {
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("LoginInstagramPage"));
            }
            else
            {
                IsAuth = true;
                WaitAuthentication.Set();
                IsSending = false;
            }
            // The work task starts even when login is still needed; it stays blocked until
            // Web_NavigatingAsync sets WaitAuthentication.
            return MainViewModel.Factory.StartNew(() => Transfer_DoWork(items), TaskCreationOptions.LongRunning);
        }

        public async override Task Transfer_DoWork(params object[] parameters)
        {
            await WaitAuthentication.WaitAsync();
            if (MainViewModel.NavigationService.CurrentPageKey == "LoginInstagramPage")
                BeginInvokeOnMainThread(() => MainViewModel.NavigationService.GoBack());

            // Only parameters[0] is used, and the as cast yields null when it is not an
            // ImageInstagram.
            if (!await InstagramClient.UploadHistory(parameters[0] as ImageInstagram))
            {
                ShowMessage("sorry, some error occurred", AmRoMessageBoxIcon.Error);
                return;
            }

            ShowMessage("Success", AmRoMessageBoxIcon.Error);
        }

        public async override Task Web_NavigatingAsync(object s, object t)
        {
            // This is awaited, so Login starts only after the help message appears about two
            // seconds later.
            await Task.Run(async () =>
            {
                await Task.Delay(2000).ConfigureAwait(false);
                ShowMessage(AppStaticMsgBoxFile.InstagramHelp, AmRoMessageBoxIcon.Info);
            }).ConfigureAwait(false);

            var m = await InstagramClient.Login((string)s, (string)t).ConfigureAwait(false);
            // Login returns an error text, so a null or empty result means the login succeeded.
            if (!string.IsNullOrEmpty(m))
            {
                ShowMessage(m, AmRoMessageBoxIcon.Error);
                return;
            }

            // An upload is waiting, so the signal is released and the setup below is skipped.
            if (IsSending)
            {
                WaitAuthentication.Set();
                IsSending = false;
                return;
            }

            IsAuth = true;

            await Task.Factory.StartNew(async () =>
            {
                Initial_Setup();
            }, TaskCreationOptions.LongRunning);
        }
    }
}
