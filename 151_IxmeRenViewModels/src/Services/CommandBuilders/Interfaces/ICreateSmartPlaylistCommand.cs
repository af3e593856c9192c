using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;

/// <summary>
/// What the create-smart-playlist window binds to: whether all or any rule must match, the rules,
/// and the commands that add, remove and create.
/// </summary>
public interface ICreateSmartPlaylistCommand
{
    IEnumerable<LogicMatchingRule> Services { get; }

    LogicMatchingRule SelectedService { get; set; }

    ObservableCollection<SmartPlaylistRule> Rules { get; }

    ICommand AddRuleCommand { get; }

    /// <summary>
    /// Takes the <see cref="SmartPlaylistRule"/> to remove.
    /// </summary>
    ICommand RemoveRuleCommand { get; }

    ICommand CreateCommand { get; }

    ICommand HelpCommand { get; }
}
