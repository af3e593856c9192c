using System.Windows.Input;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;
using ReactiveUI;

namespace IxmeRen.ViewModels.Commands;

/// <summary>
/// A confirmation dialog: "{Message} {SelectedText}{MessageSuffix}", with the command that runs
/// once the user confirms.
/// </summary>
public class ConfirmViewModel : CommandDialogViewModelBase
{
    private string _title;
    private string _message;
    private string _selectedText;
    private string _messageSuffix;

    public string Title
    {
        get => _title;
        set => this.RaiseAndSetIfChanged(ref _title, value);
    }

    public string Message
    {
        get => _message;
        set => this.RaiseAndSetIfChanged(ref _message, value);
    }

    /// <summary>
    /// The item the command acts on, shown highlighted between the message and its suffix.
    /// </summary>
    public string SelectedText
    {
        get => _selectedText;
        set => this.RaiseAndSetIfChanged(ref _selectedText, value);
    }

    public string MessageSuffix
    {
        get => _messageSuffix;
        set => this.RaiseAndSetIfChanged(ref _messageSuffix, value);
    }

    public ICommand ConfirmCommand { get; set; }
}
