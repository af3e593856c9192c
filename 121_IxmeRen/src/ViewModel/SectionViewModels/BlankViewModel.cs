using IxmeRen.Enum;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class BlankViewModel : SectionViewModelBase
    {
        public BlankViewModel(MainViewModelBase m) : base(m)
        {
            SourceType = DataSource.Empty;
            CurrentVMType = VmType.FileVM;
        }

        /// <summary>
        /// Selection always succeeds. It opens the welcome page and records this view model as
        /// MainViewModel.NeedLogin.
        /// </summary>
        public override async System.Threading.Tasks.Task<bool> IsServiceSelectedAsync()
        {
            BeginInvokeOnMainThread(() => MainViewModel.NavigationService.NavigateTo("WelcomePage"));
            MainViewModel.NeedLogin = this;
            return true;
        }
    }
}
