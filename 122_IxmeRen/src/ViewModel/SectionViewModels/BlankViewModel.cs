/*
 * Placeholder section with the Empty data source, no title and no search methods. Its
 * authentication opens the welcome page, clears the Welcome flag and marks itself as waiting for
 * login, and Worker_Prepare always reports that it is not ready.
 */
using AmazonMusic;
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.Base;
using System;
using System.Threading.Tasks;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class BlankViewModel : SectionViewModelBase
    {

        public BlankViewModel(MainViewModelBase m) : base(m)
        {
            LoadBT = "Load";
            SourceType = DataSource.Empty;
            LogoKey = "Logo";
        }

        public override async Task<bool> RunAuthentication()
        {
            await BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("WelcomePage"));
            MainViewModel.Welcome = false;
            MainViewModel.NeedLogin = this;
            return false;
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }
    }
}
