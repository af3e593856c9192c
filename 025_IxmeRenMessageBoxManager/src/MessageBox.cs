/*
 * Builds view models for several kinds of message box and shows the matching Avalonia window on
 * the UI thread, returning a task for the user's choice or text. Most string overloads fill in a
 * default icon, button, title or scroll-bar flag and pass down to the general ShowMessage overload
 * that takes HyperlinkContent. Each show path creates its view model on the calling thread, then
 * creates the window inside Dispatcher.UIThread.InvokeAsync. There it adds window.Close to a
 * static WindowCloseAction event on the view-model type and passes both to MsBoxWindowBase, which
 * supplies the result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Avalonia.Threading;
using IxmeRen.MessageBoxManager.Base;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.MessageBoxManager.ViewModels;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;
using IxmeRen.MessageBoxManager.Views;

namespace IxmeRen.MessageBoxManager;

public static class MessageBox
{
    /// <summary>
    /// Wraps the single button in a one-element list through ShowMessage(string, ButtonEnum, Icon),
    /// so the caller can await which button was pressed.
    /// </summary>
    public static Task<ButtonResult> ShowError(
        string message,
        ButtonEnum buttons)
    {
        return ShowMessage(message, buttons, Icon.Error);
    }

    /// <summary>
    /// Goes through ShowMessage(content, icon), which calls SetButtons for nothing and leaves the
    /// title and scroll-bar flag at the view model's defaults.
    /// </summary>
    public static Task ShowError(IEnumerable<HyperlinkContent> message)
    {
        return ShowMessage(message, Icon.Error);
    }

    /// <summary>
    /// Passes through ShowMessage(string, Icon), which adds a single RightOk button.
    /// </summary>
    public static Task ShowError(string message)
    {
        return ShowMessage(message, Icon.Error);
    }

    public static Task ShowWarning(string message)
    {
        return ShowMessage(message, Icon.Warning);
    }

    public static Task<ButtonResult> ShowWarning(
        string message,
        ButtonEnum button)
    {
        return ShowMessage(message, button, Icon.Warning);
    }

    public static Task<ButtonResult> ShowWarning(
        string message,
        ButtonEnum button,
        string title)
    {
        return ShowMessage(message, button, Icon.Warning, title);
    }

    /// <summary>
    /// Unlike the other warning overloads, this passes an explicit title with a caller-chosen
    /// button sequence and no scroll bar.
    /// </summary>
    public static Task<ButtonResult> ShowWarning(
        string message,
        IEnumerable<ButtonEnum> buttons,
        string title)
    {
        return ShowMessage(message, buttons, Icon.Warning, title);
    }

    /// <summary>
    /// Builds the same view model as the general ShowMessage overload with HasVerticalScrollBar
    /// false, but opens the window inline rather than through
    /// GetMessageBoxHyperlinkWindowWithResult; the steps inside the dispatcher call match that
    /// helper.
    /// </summary>
    public static Task<ButtonResult> ShowWarningDialog(
        string message,
        IEnumerable<ButtonEnum> buttons,
        string title)
    {
        var viewModel = new MsBoxHyperlinkViewModel
        {
            HyperlinkContentProvider = new HyperlinkContent[]
            {
                new () {Alias = message},
            },
            Icon = Icon.Warning,
            HasVerticalScrollBar = false,
            ContentTitle = title,
        };
        // SetButtons is called once per entry in enumeration order; an empty sequence means it is
        // never called.
        foreach (var buttonEnum in buttons)
        {
            viewModel.SetButtons(buttonEnum);
        }

        // The window has to be created on the UI thread, so only the view model is built before
        // this call.
        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MsBoxHyperlinkWindow
            {
                DataContext = viewModel,
            };
            // WindowCloseAction is static, so each shown window adds another Close handler to one
            // shared event; raising it invokes every handler added so far.
            MsBoxHyperlinkViewModel.WindowCloseAction += window.Close;
            return new MsBoxWindowBase<MsBoxHyperlinkWindow, ButtonResult, MsBoxHyperlinkViewModel>(window, viewModel)
                .ShowDialogWithResult();
        });
    }

    public static Task ShowHelp(
        IEnumerable<HyperlinkContent> content,
        ButtonEnum buttons)
    {
        return ShowMessage(content, buttons, Icon.Info);
    }

    /// <summary>
    /// Supplies RightOk explicitly, whereas ShowMessage(content) reaches the path that adds no
    /// buttons.
    /// </summary>
    public static Task ShowHelp(
        IEnumerable<HyperlinkContent> content)
    {
        return ShowMessage(content, ButtonEnum.RightOk, Icon.Info);
    }

    public static Task ShowHelp(
        string message)
    {
        return ShowMessage(message, Icon.Info);
    }

    /// <summary>
    /// Icon.None still gets a RightOk button, because ShowMessage(string, Icon) supplies it.
    /// </summary>
    public static Task ShowMessage(string message)
    {
        return ShowMessage(message, Icon.None);
    }

    public static Task ShowMessage(string message, Icon icon)
    {
        return ShowMessage(message, ButtonEnum.RightOk, icon);
    }

    public static Task<ButtonResult> ShowMessage(
        string message,
        ButtonEnum button,
        Icon icon)
    {
        return ShowMessage(message, new List<ButtonEnum> {button}, icon);
    }

    public static Task<ButtonResult> ShowMessage(
        string message,
        ButtonEnum button,
        Icon icon,
        string windowTitle)
    {
        // Same one-element wrapping as the overload above, but keeps the caller's window title.
        return ShowMessage(message, new List<ButtonEnum> {button}, icon, windowTitle);
    }

    public static Task<ButtonResult> ShowMessage(
        string message,
        IEnumerable<ButtonEnum> buttons,
        Icon icon,
        string windowTitle)
    {
        return ShowMessage(message, buttons, icon, windowTitle, false);
    }

    public static Task<ButtonResult> ShowMessage(
        string message,
        IEnumerable<ButtonEnum> buttons,
        Icon icon)
    {
        // An empty title and no scroll bar are the defaults when only buttons and an icon are
        // given.
        return ShowMessage(message, buttons, icon, "", false);
    }

    public static Task ShowMessage(
        IEnumerable<HyperlinkContent> content)
    {
        return ShowMessage(content, Icon.None);
    }

    public static Task ShowMessage(
        IEnumerable<HyperlinkContent> content,
        ButtonEnum button,
        Icon icon)
    {
        // Wraps the single button in a list and uses an empty title with no scroll bar.
        return ShowMessage(content, new List<ButtonEnum> { button }, icon, "", false);
    }

    public static Task ShowMessage(
        IEnumerable<HyperlinkContent> content,
        ButtonEnum button,
        Icon icon,
        string windowTitle,
        bool hasVerticalScrollBar)
    {
        return ShowMessage(content, new List<ButtonEnum> { button }, icon, windowTitle, hasVerticalScrollBar);
    }

    /// <summary>
    /// Chain: this overload, then the title-less scroll-bar overload with string.Empty, then the
    /// list overload, then ShowMessage with hasVerticalScrollBar true.
    /// </summary>
    public static Task<ButtonResult> ShowWarningWithScrollBar(string message)
    {
        return ShowMessageWithScrollBar(
            message,
            ButtonEnum.RightOk,
            Icon.Warning);
    }

    public static Task<ButtonResult> ShowMessageWithScrollBar(
        string message,
        ButtonEnum button,
        Icon icon)
    {
        return ShowMessageWithScrollBar(
            message,
            button,
            icon,
            string.Empty);
    }

    public static Task<ButtonResult> ShowMessageWithScrollBar(
        string message,
        ButtonEnum button,
        Icon icon,
        string windowTitle)
    {
        return ShowMessageWithScrollBar(
            message,
            new List<ButtonEnum> {button},
            icon,
            windowTitle);
    }

    /// <summary>
    /// The only difference from the plain ShowMessage path is the true scroll-bar flag passed
    /// below.
    /// </summary>
    public static Task<ButtonResult> ShowMessageWithScrollBar(
        string message,
        IList<ButtonEnum> buttons,
        Icon icon,
        string windowTitle)
    {
        return ShowMessage(message, buttons, icon, windowTitle, true);
    }

    public static Task<ButtonResult> ShowMessage(
        string message,
        IEnumerable<ButtonEnum> buttons,
        Icon icon,
        string windowTitle,
        bool hasVerticalScrollBar)
    {
        // A plain message becomes one HyperlinkContent whose Alias is the text; for example "Disk
        // full" becomes a single item with Alias "Disk full" and nothing else set.
        return ShowMessage(
            new HyperlinkContent[]
            {
                new () { Alias = message },
            }, 
            buttons, 
            icon,
            windowTitle,
            hasVerticalScrollBar);
    }
    /// <summary>
    /// All string and button-list overloads end here; the view model is configured fully before any
    /// UI-thread work starts.
    /// </summary>
    public static Task<ButtonResult> ShowMessage(
        IEnumerable<HyperlinkContent> content,
        IEnumerable<ButtonEnum> buttons,
        Icon icon,
        string windowTitle,
        bool hasVerticalScrollBar)
    {
        var viewModel = new MsBoxHyperlinkViewModel
        {
            HyperlinkContentProvider = content,
            Icon = icon,
            HasVerticalScrollBar = hasVerticalScrollBar,
            ContentTitle = windowTitle
        };
        foreach(var buttonEnum in buttons)
        {
            viewModel.SetButtons(buttonEnum);
        }
        return GetMessageBoxHyperlinkWindowWithResult(viewModel);
    }

    public static Task ShowMessage(
        IEnumerable<HyperlinkContent> content,
        Icon icon)
    {
        // No SetButtons call and no title or scroll flag, so those keep whatever
        // MsBoxHyperlinkViewModel starts with.
        var viewModel = new MsBoxHyperlinkViewModel
        {
            HyperlinkContentProvider = content,
            Icon = icon,
        };
        return GetMessageBoxHyperlinkWindowWithResult(viewModel);
    }

    public static Task<ButtonResult> ShowMessageResult(
        string message,
        Icon icon)
    {
        // Uses the result-transfer view model and window, which is shown with ShowWithResult
        // rather than ShowDialogWithResult.
        var viewModel = new MsBoxResultTransferViewModel
        {
            HyperlinkContentProvider = new HyperlinkContent[]
            {
                new () { Alias = message },
            },
            Icon = icon
        };
        return GetMessageBoxTransferResult(viewModel);
    }
    public static Task<string> ShowMessageWithInput(string title, string placeholder,
        IxmeRenMessageBoxButton leftButton)
    {
        // The default right button is labelled "Cancel" and its handler empties the view model's
        // Text.
        return ShowMessageWithInput(title, placeholder, leftButton, new IxmeRenMessageBoxButton("Cancel",
            viewModel => { viewModel.Text = string.Empty; }));
    }

    public static Task<ButtonResult> ShowMessageBoxWithCustomButtons(string title, string description,
                IList<MessageBoxButtonViewModel> buttons)
    {
        // The caller's button view models go straight to the constructor; no SetButtons step
        // applies here.
        var viewModel = new MsBoxWithButtonsViewModel(title, description, buttons);

        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MessageBoxWithButtonsWindow
            {
                DataContext = viewModel,
            };
            MsBoxWithButtonsViewModel.WindowCloseAction += window.Close;
            return new MsBoxWindowBase<MessageBoxWithButtonsWindow, ButtonResult, MsBoxWithButtonsViewModel>(window, viewModel)
                .ShowDialogWithResult();
        });

    }

    public static Task<string> ShowMessageWithInput(string title, string placeholder,
        IxmeRenMessageBoxButton leftButton, IxmeRenMessageBoxButton rightButton)
    {
        // Button labels are read once here, so later changes to a IxmeRenMessageBoxButton's Text
        // do not reach an open dialog.
        var viewModel = new MsBoxWithInputViewModel(title, leftButton.Text, rightButton.Text)
        {
            Placeholder = placeholder
        };
        // Each button's OnClick is attached to the matching click event; a null OnClick adds no
        // handler.
        viewModel.OnLeftButtonClick += leftButton.OnClick;
        viewModel.OnRightButtonClick += rightButton.OnClick;

        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MsBoxWithInputWindow
            {
                DataContext = viewModel
            };
            MsBoxWithInputViewModel.WindowCloseAction += window.Close;
            // The input, link-import and result-transfer paths call ShowWithResult, while the
            // hyperlink and custom-button paths call ShowDialogWithResult.
            return new MsBoxWindowBase<MsBoxWithInputWindow, string, MsBoxWithInputViewModel>(window, viewModel)
                .ShowWithResult();
        });
    }
    
        public static Task<string> ShowMessageWithLinkImport(string messageBoxTitle, string serviceTitle, string url)
    {
        // The view model is built from the three strings before the dispatcher call, as on the
        // other paths.
        var viewModel = new MsBoxImportByLinkViewModel(messageBoxTitle, serviceTitle, url);

        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MsBoxImportByLinkWindow
            {
                DataContext = viewModel
            };
            MsBoxImportByLinkViewModel.WindowCloseAction += window.Close;
            return new MsBoxWindowBase<MsBoxImportByLinkWindow, string, MsBoxImportByLinkViewModel>(window, viewModel)
                .ShowWithResult();
        });
    }

    /// <summary>
    /// Shared by every hyperlink overload except ShowWarningDialog; it makes one window per call
    /// and subscribes it to the static close event.
    /// </summary>
    private static Task<ButtonResult> GetMessageBoxHyperlinkWindowWithResult(
        MsBoxHyperlinkViewModel viewModel)
    {
        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MsBoxHyperlinkWindow
            {
                DataContext = viewModel,
            };
            MsBoxHyperlinkViewModel.WindowCloseAction += window.Close;
            return new MsBoxWindowBase<MsBoxHyperlinkWindow, ButtonResult, MsBoxHyperlinkViewModel>(window, viewModel)
                .ShowDialogWithResult();
        });
    }

    /// <summary>
    /// Same pattern as the hyperlink helper, but for the result-transfer view model and window
    /// types.
    /// </summary>
    private static Task<ButtonResult> GetMessageBoxTransferResult(MsBoxResultTransferViewModel viewModel)
    {
        return Dispatcher.UIThread.InvokeAsync(() =>
        {
            var window = new MsBoxResultTransferWindow
            {
                DataContext = viewModel,
            };
            MsBoxResultTransferViewModel.WindowCloseAction += window.Close;
            return new MsBoxWindowBase<MsBoxResultTransferWindow, ButtonResult, MsBoxResultTransferViewModel>(window, viewModel)
                .ShowWithResult();
        });
    }
}

/// <summary>
/// Pairs a label with an optional callback for the input dialog; both are fixed at construction
/// because the properties are get-only.
/// </summary>
public class IxmeRenMessageBoxButton
    {
    public IxmeRenMessageBoxButton(string text, Action<MsBoxWithInputViewModel>? onClick = null)
            {
                Text = text;
                OnClick = onClick;
            }

            public string Text { get; }
            /// <summary>
            /// Receives the input dialog's view model, so a handler can read or change its Text, as
            /// the default Cancel button does.
            /// </summary>
            public Action<MsBoxWithInputViewModel>? OnClick { get; }
    }
