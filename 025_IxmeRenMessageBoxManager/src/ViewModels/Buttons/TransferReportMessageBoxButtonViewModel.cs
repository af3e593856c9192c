/*
 * Same as the default button model except for its fixed "TransferReportMessageBoxButton" style
 * class; it passes result, text and location to its base, placed right by default.
 */
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager.ViewModels.Buttons
{
    public class TransferReportMessageBoxButtonViewModel : MessageBoxButtonWithContentViewModel
    {
        public TransferReportMessageBoxButtonViewModel(ButtonResult buttonResult, string buttonContent, 
            ButtonLocation location = ButtonLocation.Right)
            : base(buttonResult, buttonContent, "TransferReportMessageBoxButton", location)
        {
        }
    }
}
