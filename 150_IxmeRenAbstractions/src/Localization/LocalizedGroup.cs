using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IxmeRen.Abstractions.Localization;

/// <summary>
/// The strings of one group, the first step of a binding path such as "Strings.TrialModeDescription":
/// each property reads the key "Group.Property", the indexer reads "Group.Key".
/// </summary>
public class LocalizedGroup(string name) : INotifyPropertyChanged
{
    internal string GroupName { get; } = name;

    /// <summary>
    /// A group read by indexer in the views overrides it, as bindings refresh an indexer on a change of "Item"
    /// only where the sender's own type declares it.
    /// </summary>
    public virtual string this[string key] => LocalizationProvider.GetString($"{GroupName}.{key}");

    public event PropertyChangedEventHandler PropertyChanged;

    protected string Get([CallerMemberName] string key = "") => this[key];

    internal void OnLanguageChanged()
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
    }

    /// <summary>
    /// A group shown as text (a menu item "AutoSync" whose page reads "AutoSync.NoSyncsYet") shows the key of its name.
    /// </summary>
    public override string ToString() => LocalizationProvider.GetString(GroupName);
}
