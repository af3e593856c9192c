/*
 * Contract for items that expose an editable display name and a selection flag.
 */
namespace PlayMusic.Interfaces
{
    public interface ISelectable
    {
        string Name { get; set; }
        bool IsSelectedItem { get; set; }
    }
}
