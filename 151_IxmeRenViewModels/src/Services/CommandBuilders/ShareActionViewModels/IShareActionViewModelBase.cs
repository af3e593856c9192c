namespace IxmeRen.ViewModels.Services.CommandBuilders.ShareActionViewModels;

/// <summary>
/// One place the share dialog can send a link to; the dialog shows it as an icon picked by
/// <see cref="IconClass"/> and hands it to the share command.
/// </summary>
public interface IShareActionViewModelBase
{
    /// <summary>
    /// Style class that gives the action's icon.
    /// </summary>
    string IconClass { get; }
}
