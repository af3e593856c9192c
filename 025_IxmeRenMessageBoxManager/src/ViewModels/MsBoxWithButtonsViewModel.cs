using System;
using System.Collections.Generic;
using IxmeRen.MessageBoxManager.ViewModels.Base;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;

namespace IxmeRen.MessageBoxManager.ViewModels;

/// <summary>
/// A title, a description and the caller's own buttons; the clicked button is the result and
/// closes the window.
/// </summary>
public class MsBoxWithButtonsViewModel : MsBoxWithButtonsViewModelBase
{
    public static event Action WindowCloseAction;

    public MsBoxWithButtonsViewModel(string title, string description, IList<MessageBoxButtonViewModel> buttons)
    {
        Title = title;
        Description = description;

        foreach (var button in buttons)
        {
            SetButton(button);
        }
    }

    public string Title { get; }

    public string Description { get; }

    protected override void ButtonClick(MessageBoxButtonViewModel button)
    {
        base.ButtonClick(button);
        CloseWindow();
    }

    protected override void CloseWindow()
    {
        var close = WindowCloseAction;
        WindowCloseAction = null;
        close?.Invoke();
    }
}
