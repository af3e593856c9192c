/*
 * Avalonia window whose button handlers delegate transfer confirmation or license entry to the
 * view model in DataContext, then close the window, except when the license is still trial.
 */
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;
using System.Threading.Tasks;

namespace IxmeRen.Views.Views.Transfers;

public partial class TransferTrialModeWindow : Window
{
	public TransferTrialModeWindow()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Yields null when DataContext is another type, so both handlers using it would throw.
	/// </summary>
	private TransferTrialModeViewModel TransferTrialModelVm => DataContext as TransferTrialModeViewModel;

	public void TransferCommand()
	{
		TransferTrialModelVm.ConfirmTransfer();
		Close();
	}

	public void CancelCommand()
	{
		Close();
	}

	public async Task EnterLicenseCodeCommand()
	{
		await TransferTrialModelVm.EnterLicense();

		// Keeps the window open while the license is still trial, so the user can try again.
		if (!IxmeRenLogin.LicenseInfo.IsTrial)
			Close();
	}
}
