using System.Threading.Tasks;
using IxmeRen.Network.Services;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

public partial class MainViewModel
{
    /// <summary>
    /// Sets IsOnlineMode from the internet check: without the internet the menus' online items (support) are off.
    /// </summary>
    public async Task CheckOnlineModeAsync()
    {
        IsOnlineMode = await InternetConnectionService.CheckInternetConnection();
    }
}
