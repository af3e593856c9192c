using System.Reactive;
using System.Threading.Tasks;
using Avalonia.Controls.ApplicationLifetimes;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Discounts;
using IxmeRen.ViewModels.Models.Settings;
using ReactiveUI;

namespace IxmeRen.ViewModels;

/// <summary>
/// The discount window: shows a discount code, copies it, or opens the premium page with it. A discount that the
/// user declined is remembered (RunApp.DeclinedDiscounts) and not offered again. Where a discount comes from (the
/// product's own server) can't be had here, so nothing offers one yet.
/// </summary>
public class DiscountViewModel : ViewModels.ViewModelBase
{
    private Discount _discount = new();
    private bool _isOpened;

    public DiscountViewModel()
    {
        AcceptDiscountCommand = ReactiveCommand.Create(() =>
        {
            (string.IsNullOrEmpty(Discount.Url) ? IxmeRenConfig.PremiumPage : Discount.Url).OpenUrl();
        });
        DeclineDiscountCommand = ReactiveCommand.Create(Decline);
        CopyCodeCommand = ReactiveCommand.CreateFromTask(CopyCodeAsync);
        OpenedCommand = ReactiveCommand.Create(() => { IsOpened = true; });
        ClosingCommand = ReactiveCommand.Create(() => { IsOpened = false; });
    }

    public Discount Discount
    {
        get => _discount;
        set => SetProperty(ref _discount, value ?? new Discount());
    }

    public bool IsOpened
    {
        get => _isOpened;
        private set => SetProperty(ref _isOpened, value);
    }

    public ReactiveCommand<Unit, Unit> AcceptDiscountCommand { get; }
    public ReactiveCommand<Unit, Unit> DeclineDiscountCommand { get; }
    public ReactiveCommand<Unit, Unit> CopyCodeCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenedCommand { get; }
    public ReactiveCommand<Unit, Unit> ClosingCommand { get; }

    /// <summary>
    /// Opens the discount window with the discount, unless the user declined it before; false when not offered.
    /// </summary>
    public bool Offer(Discount discount)
    {
        if (ReadRunApp().DeclinedDiscounts.Contains(discount.Code))
        {
            return false;
        }

        Discount = discount;
        GlobalContainer.NavigationContainer?.Navigate("DiscountWindow");
        return true;
    }

    private static RunApp ReadRunApp() => Paths.RunAppSettings.CreateOrReadJson(new RunApp()).Data ?? new RunApp();

    private void Decline()
    {
        var runApp = ReadRunApp();
        if (!string.IsNullOrEmpty(Discount.Code) && !runApp.DeclinedDiscounts.Contains(Discount.Code))
        {
            runApp.DeclinedDiscounts.Add(Discount.Code);
            DataReadWriter.Save(Paths.RunAppSettings, runApp);
        }

        Discount = new Discount();
    }

    private async Task CopyCodeAsync()
    {
        var clipboard = (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)
            ?.MainWindow?.Clipboard;
        if (clipboard != null)
        {
            await clipboard.SetTextAsync(Discount.Code);
        }
    }
}
