using System;
using System.Collections.Generic;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.MessageBoxManager.ViewModels.Base;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;

namespace IxmeRen.MessageBoxManager.ViewModels;

/// <summary>
/// A message made of text and link segments, with buttons; the clicked button is the result and
/// closes the window.
/// </summary>
public class MsBoxHyperlinkViewModel : MsBoxWithButtonsViewModelBase
{
    public static event Action WindowCloseAction;

    public IEnumerable<HyperlinkContent> HyperlinkContentProvider { get; set; } = Array.Empty<HyperlinkContent>();

    public bool HasVerticalScrollBar { get; set; }

    protected override void ButtonClick(MessageBoxButtonViewModel button)
    {
        base.ButtonClick(button);
        CloseWindow();
    }

    /// <summary>
    /// Closes the open windows of this kind and drops them from the action.
    /// </summary>
    protected override void CloseWindow()
    {
        var close = WindowCloseAction;
        WindowCloseAction = null;
        close?.Invoke();
    }
}
