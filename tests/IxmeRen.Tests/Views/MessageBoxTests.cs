/*
 * Shows a yes/no hyperlink message box headlessly and clicks its No button. It then checks that
 * the window is hidden and that the task from ShowWithResult has completed with No.
 */
using System.Reflection;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.Threading;
using Avalonia.VisualTree;
using IxmeRen.MessageBoxManager.Base;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.MessageBoxManager.ViewModels;
using IxmeRen.MessageBoxManager.Views;
using Xunit;

namespace IxmeRen.Tests.Views;

public class MessageBoxTests
{
    [AvaloniaFact]
    public void ClickingAButtonOfAYesNoMessageClosesItWithThatButtonsResult()
    {
        var viewModel = new MsBoxHyperlinkViewModel
        {
            HyperlinkContentProvider = new[] { new HyperlinkContent { Alias = "Delete the playlist?" } },
        };
        viewModel.SetButtons(ButtonEnum.YesNo);
        var window = new MsBoxHyperlinkWindow { DataContext = viewModel };
        // Message boxes that other tests asked for (without a desktop lifetime they are never shown) leave their
        // windows on the static close action; this test's box starts alone there.
        Dispatcher.UIThread.RunJobs();
        // Reflection reaches the private static field named WindowCloseAction. Setting it to null
        // drops every handler added before, so only this window's Close is left on it.
        typeof(MsBoxHyperlinkViewModel).GetField(nameof(MsBoxHyperlinkViewModel.WindowCloseAction),
            BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, null);
        MsBoxHyperlinkViewModel.WindowCloseAction += window.Close;

        var result = new MsBoxWindowBase<MsBoxHyperlinkWindow, ButtonResult, MsBoxHyperlinkViewModel>(window, viewModel)
            .ShowWithResult();
        // Capturing a frame lays the window out, so the buttons exist and have real bounds to
        // click.
        window.CaptureRenderedFrame();
        var buttons = window.GetVisualDescendants().OfType<Button>().ToList();
        Assert.Equal(new[] { "Yes", "No" }, buttons.Select(button => button.Content));

        var no = buttons[1];
        var point = no.TranslatePoint(new Point(no.Bounds.Width / 2, no.Bounds.Height / 2), window)!.Value;
        window.MouseDown(point, MouseButton.Left);
        window.MouseUp(point, MouseButton.Left);
        // Runs the work the click queued before the window and the task are checked.
        Dispatcher.UIThread.RunJobs();

        Assert.False(window.IsVisible);
        Assert.True(result.IsCompleted);
        Assert.Equal(ButtonResult.No, result.Result);
    }
}
