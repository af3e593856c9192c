using System;
using System.Reactive;
using IxmeRen.ViewModels.Enum;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// A text that the user edits and then confirms or declines: confirming checks it (the validator
/// gives an error message or null) and keeps it, declining returns to the last confirmed text.
/// CurrentClass picks what the view shows: "Editing" for a new or edited text (confirm and decline), else
/// "NotEditing" (the edit button).
/// </summary>
public class EditWithConfirmationViewModel : ViewModelBase
{
    private readonly Func<string, string> _validate;
    private string _text;
    private string _confirmedText;
    private string _errorMessage = string.Empty;
    private EditStateKey _state;

    public EditWithConfirmationViewModel(string text = null, Func<string, string> validate = null)
    {
        _text = text ?? string.Empty;
        _confirmedText = _text;
        _validate = validate;
        _state = string.IsNullOrEmpty(_text) ? EditStateKey.New : EditStateKey.Confirmed;
        EditCommand = ReactiveCommand.Create(() => { State = EditStateKey.Editing; });
        ConfirmCommand = ReactiveCommand.Create(Confirm);
        DeclineCommand = ReactiveCommand.Create(Decline);
    }

    public string Text
    {
        get => _text;
        set => SetProperty(ref _text, value ?? string.Empty);
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        private set => SetProperty(ref _errorMessage, value ?? string.Empty);
    }

    public EditStateKey State
    {
        get => _state;
        private set
        {
            SetProperty(ref _state, value);
            this.RaisePropertyChanged(nameof(CurrentClass));
        }
    }

    public string CurrentClass => State == EditStateKey.Confirmed ? "NotEditing" : "Editing";

    public ReactiveCommand<Unit, Unit> EditCommand { get; }
    public ReactiveCommand<Unit, Unit> ConfirmCommand { get; }
    public ReactiveCommand<Unit, Unit> DeclineCommand { get; }

    /// <summary>
    /// Raised with the text once it is confirmed.
    /// </summary>
    public event Action<string> Confirmed;

    private void Confirm()
    {
        var error = _validate?.Invoke(Text);
        if (!string.IsNullOrEmpty(error))
        {
            ErrorMessage = error;
            return;
        }

        ErrorMessage = string.Empty;
        _confirmedText = Text;
        State = EditStateKey.Confirmed;
        Confirmed?.Invoke(Text);
    }

    private void Decline()
    {
        ErrorMessage = string.Empty;
        Text = _confirmedText;
        State = string.IsNullOrEmpty(_confirmedText) ? EditStateKey.New : EditStateKey.Confirmed;
    }
}
