using System.Reactive;
using System.Threading.Tasks;
using Avalonia.Threading;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The notice shown before Amazon Music is searched with a signed-in account: search with the account's session
/// (ClickExecute) or anonymously (AnonymousSearchClick). The choice is saved as the Amazon settings (authenticated or
/// anonymous search) through the settings view model, which the Amazon section's search reads.
/// </summary>
public class AmazonSearchNotificationViewModel : ViewModelBase
{
    private bool _isShown;

    public AmazonSearchNotificationViewModel()
    {
        AnonymousSearchClick = ReactiveCommand.CreateFromTask(() => SaveChoiceAsync(false));
        ClickExecute = ReactiveCommand.CreateFromTask(() => SaveChoiceAsync(true));
    }

    public ReactiveCommand<Unit, Unit> AnonymousSearchClick { get; }

    public ReactiveCommand<Unit, Unit> ClickExecute { get; }

    /// <summary>
    /// Shows the notice (once while the program runs).
    /// </summary>
    public void Show()
    {
        if (_isShown)
        {
            return;
        }

        _isShown = true;
        Dispatcher.UIThread.Post(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("AmazonSearchNotificationWindow"));
    }

    private static async Task SaveChoiceAsync(bool withAccount)
    {
        var settings = GlobalContainer.MainVm?.SettingsVM;
        if (settings == null)
        {
            return;
        }

        await settings.SetSettingOptionValueAsync(SettingsOptionType.AmazonAuthenticatedSearch, withAccount);
        await settings.SetSettingOptionValueAsync(SettingsOptionType.AmazonAnonymousSearch, !withAccount);
    }
}
