namespace IxmeRen.Views.Interfaces;

/// <summary>A control that belongs to the group named <see cref="GroupName"/> of a group manager.</summary>
public interface IGroupedControl
{
    string GroupName { get; }
}
