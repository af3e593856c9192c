using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// What a transfer takes from its source section.
/// </summary>
public abstract partial class SectionViewModelBase
{
    /// <summary>
    /// The items that a transfer from the section takes: the open tab's ticked items with their tracks (or the open
    /// item's ticked tracks, as one playlist).
    /// </summary>
    public virtual async Task<IReadOnlyList<IxmeRenWithTracksBase>> GetTransferItemsAsync() =>
        SelectedTab is TabWithTracksViewModelBase tab
            ? await tab.GetSelectedItemsAsync()
            : Array.Empty<IxmeRenWithTracksBase>();
}
