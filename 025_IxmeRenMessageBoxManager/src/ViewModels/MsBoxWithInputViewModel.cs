using System;
using System.Reactive;
using ReactiveUI;
using IxmeRen.MessageBoxManager.Base;
using IxmeRen.MessageBoxManager.ViewModels.Base;

namespace IxmeRen.MessageBoxManager.ViewModels;

/// <summary>
/// A message box that asks for a line of text. Each of its two buttons runs its caller's action
/// on this view model, then closes the window; the result is Text as it stands then.
/// </summary>
public class MsBoxWithInputViewModel : MsBoxViewModelBase, IResult<string>
{
    private string _text = string.Empty;

    public static event Action WindowCloseAction;

    public event Action<MsBoxWithInputViewModel> OnLeftButtonClick;
    public event Action<MsBoxWithInputViewModel> OnRightButtonClick;

    public MsBoxWithInputViewModel(string title, string leftButtonText, string rightButtonText)
    {
        ContentTitle = title;
        LeftButtonText = leftButtonText;
        RightButtonText = rightButtonText;

        LeftButtonClickCommand = ReactiveCommand.Create(() => ButtonClick(OnLeftButtonClick));
        RightButtonClickCommand = ReactiveCommand.Create(() => ButtonClick(OnRightButtonClick));
    }

    public string LeftButtonText { get; }
    public string RightButtonText { get; }

    public string Placeholder { get; set; } = string.Empty;

    public string Text
    {
        get => _text;
        set => this.RaiseAndSetIfChanged(ref _text, value);
    }

    public ReactiveCommand<Unit, Unit> LeftButtonClickCommand { get; }
    public ReactiveCommand<Unit, Unit> RightButtonClickCommand { get; }

    public string GetResult() => Text;

    private void ButtonClick(Action<MsBoxWithInputViewModel> onClick)
    {
        onClick?.Invoke(this);
        CloseWindow();
    }

    protected override void CloseWindow()
    {
        var close = WindowCloseAction;
        WindowCloseAction = null;
        close?.Invoke();
    }
}
