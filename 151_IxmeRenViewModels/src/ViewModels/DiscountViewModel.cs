using System.Reactive;
using System.Threading.Tasks;
using Avalonia.Controls.ApplicationLifetimes;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Discounts;
using ReactiveUI;

namespace IxmeRen.ViewModels;

/// <summary>
/// The discount window: shows a discount code, copies it, or opens the premium page with it.
/// Which discount is offered and when belongs to the licence job; none is offered until then.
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
        DeclineDiscountCommand = ReactiveCommand.Create(() => { Discount = new Discount(); });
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
