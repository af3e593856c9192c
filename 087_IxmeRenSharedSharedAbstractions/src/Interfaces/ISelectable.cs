/*
 * Selection state for an item: whether it is selected and whether selection is allowed.
 */
namespace IxmeRen.Shared.SharedAbstractions.Interfaces
{
    public interface ISelectable
    {
        public bool IsSelected { get; set; }
        public bool CanSelect { get; set; }
    }
}
