/*
 * A section view model whose login step records itself as the section needing login, navigates to
 * its login page and returns false. Navigation errors are logged and also return false.
 * Worker_Prepare always returns false. After navigation, a failed license check shows a purchase
 * message and opens the purchase page.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using IxmeRen.Data.Api;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using Newtonsoft.Json;

namespace IxmeRen.ViewModel.SectionViewModels

{
    public class YoutubeViewModel : SectionViewModelBase

    {
        public YoutubeViewModel(MainViewModelBase m) : base(m)
        {
            this.Title = "Youtube";
            this.LoadBT = "Login Youtube";
            this.SourceType = Enum.DataSource.Youtube;
            this.LogoKey = "YoutubeLogo";
        }

        public override async Task<bool> RunAuthentication()
        {
            try
            {
                MainViewModel.NeedLogin = this;
                await BeginInvokeOnMainThread(() =>
                {
                    { MainViewModel.NavigationService.NavigateTo("YoutubeLoginPage"); }
                });
                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e, "");
                return false;
            }
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }

        public override Task Web_Navigated(object s, object t)
        {
            // Neither argument is read; the only effect is the license check and its prompt.
            if (!IxmeRen.Data.Api.IxmeRenLogin.IsLicensed)
            {
                ShowMessage("Thank you for using IxmeRen!" + Environment.NewLine + "Please buy Ultimate edition to unlock this feature");
                Process.Start("https://vendor.example/premium");

            }

            // Returns a completed Task, so a caller can await this result.
            return Task.FromResult(0);
        }

    }


}
