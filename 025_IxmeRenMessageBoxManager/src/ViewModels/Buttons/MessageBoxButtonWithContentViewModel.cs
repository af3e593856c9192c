/*
 * Adds a read-only caption to the button model; result, style classes and location go to the base
 * constructor, with right placement by default, before the caption is stored.
 */
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager.ViewModels.Buttons
{
    public class MessageBoxButtonWithContentViewModel : MessageBoxButtonViewModel
    {
        public string ButtonContent { get; }

        public MessageBoxButtonWithContentViewModel(ButtonResult buttonResult, string buttonContent, string classes,
            ButtonLocation location = ButtonLocation.Right)
            : base(buttonResult, classes, location)
        {
            ButtonContent = buttonContent;
        }
    }
}
