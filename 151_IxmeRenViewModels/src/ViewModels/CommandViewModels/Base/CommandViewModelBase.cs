using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;

/// <summary>
/// A command that a tab offers on its items (create, edit, split, export, ...): the command bar and
/// the drop-down menus show it by its class and tool tip; the tab runs it through ExecuteAsync.
/// What each command does is written in its own class.
/// </summary>
public abstract class CommandViewModelBase : ViewModelBase
{
    private bool _isHighlighted;
    private bool _isVisible = true;
    private bool _isEnabled = true;
    private string _toolTip;

    protected CommandViewModelBase(string name, string commandClass = null)
    {
        Name = name;
        _toolTip = name;
        CommandClass = commandClass ?? name?.Replace(" ", string.Empty);
        Command = ReactiveCommand.CreateFromTask<object>(ExecuteAsync);
    }

    /// <summary>
    /// The caption (one of <see cref="Constants.Commands"/>).
    /// </summary>
    public string Name { get; }

    public string Text => Name;

    /// <summary>
    /// Style class that picks the command's icon.
    /// </summary>
    public string CommandClass { get; protected set; }

    public string ToolTip
    {
        get => _toolTip;
        set => SetProperty(ref _toolTip, value);
    }

    public bool IsHighlighted
    {
        get => _isHighlighted;
        set => SetProperty(ref _isHighlighted, value);
    }

    public bool IsVisible
    {
        get => _isVisible;
        set => SetProperty(ref _isVisible, value);
    }

    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    /// <summary>
    /// Runs the command on its parameter: what an item's menu passes (the item).
    /// </summary>
    public ReactiveCommand<object, Unit> Command { get; }

    /// <summary>
    /// Runs the command on what the tab passes (the tab itself, or the selected item).
    /// </summary>
    public abstract Task ExecuteAsync(object parameter);

    public override string ToString() => Name;
}
