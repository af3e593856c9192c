using IxmeRen.ViewModels.Enum;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// A kind of automatic sync as the creation page offers it: its title and what it does.
/// </summary>
public class SyncTypeOption
{
    public SyncTypeOption(SyncType type, string title, string description)
    {
        Type = type;
        Title = title;
        Description = description;
    }

    public SyncType Type { get; }

    public string Title { get; }

    public string Description { get; }
}
