/*
 * Gives the button model a fixed "DefaultMessageBoxButton" style class, placed right unless told
 * otherwise, passing result, text and location to its base unchanged.
 */
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager.ViewModels.Buttons
{
    public class DefaultMessageBoxButtonViewModel : MessageBoxButtonWithContentViewModel
    {
        public DefaultMessageBoxButtonViewModel(ButtonResult buttonResult, string buttonContent,
            ButtonLocation location = ButtonLocation.Right)
            : base(buttonResult, buttonContent, "DefaultMessageBoxButton", location)
        {
        }
    }
}
