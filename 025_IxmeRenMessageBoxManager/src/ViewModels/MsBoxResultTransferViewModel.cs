using System;
using System.Collections.Generic;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.MessageBoxManager.ViewModels.Base;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;

namespace IxmeRen.MessageBoxManager.ViewModels;

/// <summary>
/// The message that ends a transfer; the clicked button is the result and closes the window.
/// </summary>
public class MsBoxResultTransferViewModel : MsBoxWithButtonsViewModelBase
{
    public static event Action WindowCloseAction;

    public IEnumerable<HyperlinkContent> HyperlinkContentProvider { get; set; } = Array.Empty<HyperlinkContent>();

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
