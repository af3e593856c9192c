/*
 * Plain data for one button: the result it reports when clicked, the location that picks its
 * collection (right unless given), a settable style class string and an optional tag.
 */
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager.ViewModels.Buttons
{
    public class MessageBoxButtonViewModel
    {
        public MessageBoxButtonViewModel(ButtonResult buttonResult, string classes,
            ButtonLocation location = ButtonLocation.Right)
        {
            ButtonResult = buttonResult;
            Location = location;
            Classes = classes;
        }

        public ButtonResult ButtonResult { get; }
        public ButtonLocation Location { get; }
        public string Classes { get; set; }
        public string? Tag { get; set; }
    }
}
