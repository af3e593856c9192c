using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// Opening a section: a section that lists what the other sections hold (the explore page, the global search)
/// reads it again as it opens.
/// </summary>
public abstract partial class SectionViewModelBase
{
    /// <summary>
    /// Called as the section opens, before its page shows.
    /// </summary>
    public virtual Task OnOpenedAsync() => Task.CompletedTask;
}
