using System;
using System.Diagnostics;
using System.Threading.Tasks;
using AmazonMusic;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    /// <seealso cref="IxmeRen.ViewModel.Base.SectionViewModelBase" />
    public class FakeViewModel : IxmeRen.ViewModel.Base.SectionViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FakeViewModel"/> class.
        /// </summary>
        /// <param name="m">The Main ViewModelbase.</param>
        public FakeViewModel(MainViewModelBase m) : base(m)
        {
            // Title is the enum member's name, so renaming DataSource.Fake changes the shown
            // title.
            Title = nameof(DataSource.Fake);
            LoadBT = "Login Fake";
            SourceType = DataSource.Fake;
            LogoKey = "FakeLogo";
        }

        /// <summary>
        /// Runs the authentication.
        /// </summary>
        public override async Task<bool> RunAuthentication()
        {
            try
            {
                // Unlicensed users get the message and the premium page, but the method then
                // carries on to the login page anyway.
                if (!IxmeRenLogin.IsLicensed)
                {
                    ShowMessage("Thank you for using IxmeRen!" + Environment.NewLine + "Please buy Ultimate edition to unlock this feature");
                    Process.Start("https://ixmeren.example/premium");
                }

                // NeedLogin is set before navigating so the login page knows which section asked
                // for it.
                MainViewModel.NeedLogin = this;
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("FakeLoginPage"); });
                // Always false: sign-in finishes later through the login page, not through this
                // call.
                return false;
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                return false;
            }
        }

        /// <summary>
        /// False here stops any preparation for this source.
        /// </summary>
        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }

        /// <summary>
        /// Webs the navigated.
        /// </summary>
        /// <param name="s">The s.</param>
        /// <param name="t">The t.</param>
        public override Task Web_Navigated(object s, object t)
        {
            // The same licence prompt as RunAuthentication, shown again on every navigation while
            // unlicensed.
            if (!IxmeRenLogin.IsLicensed)
            {
                ShowMessage("Thank you for using IxmeRen!" + Environment.NewLine + "Please buy Ultimate edition to unlock this feature");
                Process.Start("https://ixmeren.example/premium");
            }
            // Returns an already completed Task, so a caller can await this result directly.
            return Task.FromResult(0);
        }
    }
}
