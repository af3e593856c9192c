using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Services.Settings.SpecificOptions;

/// <summary>
/// A setting shown as a check box.
/// </summary>
public class BoolOption : IxmeRenSettingsOption
{
}
