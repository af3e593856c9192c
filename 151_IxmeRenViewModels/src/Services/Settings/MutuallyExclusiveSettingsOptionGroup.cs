using ReactiveUI;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings;

/// <summary>
/// Settings of which only one is on at a time (shown as radio buttons): turning one on turns the others off.
/// </summary>
public class MutuallyExclusiveSettingsOptionGroup
{
    public string GroupName { get; set; } = string.Empty;

    public List<IxmeRenSettingsOption> Options { get; } = new();

    public void Select(IxmeRenSettingsOption option) { foreach (var other in Options.Where(x => x != option)) other.Checked = false; if (option != null) option.Checked = true; }
}
