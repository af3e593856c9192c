namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// The transferred playlist's name at the source and at the destination, shown in the result's
/// header.
/// </summary>
public class ResultPlaylistEntity
{
    public ResultPlaylistEntity(string name, string targetName)
    {
        Name = name;
        TargetName = targetName;
    }

    public string Name { get; }

    public string TargetName { get; }
}
