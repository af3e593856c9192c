using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.MessageBoxManager.ViewModels.Base;
using IxmeRen.MessageBoxManager.ViewModels.Buttons;

namespace IxmeRen.MessageBoxManager.Views.Controls;

/// <summary>
/// The buttons of a message box: its view model's CentralButtons in the middle and RightButtons at the right. Each
/// button carries its view model's style classes and tag, and runs the view model's ButtonClickCommand with itself.
/// </summary>
[ExcludeFromCodeCoverage]
public class MsBoxStackButtonsControl : UserControl
{
    private StackPanel _centralButtonsPanel;
    private StackPanel _rightButtonsPanel;

    public MsBoxStackButtonsControl()
    {
        AvaloniaXamlLoader.Load(this);
        _centralButtonsPanel = this.FindControl<StackPanel>("CentralButtonsPanel");
        _rightButtonsPanel = this.FindControl<StackPanel>("RightButtonsPanel");
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        _centralButtonsPanel.Children.Clear();
        _rightButtonsPanel.Children.Clear();
        if (DataContext is not MsBoxWithButtonsViewModelBase viewModel)
            return;

        AddButtons(_centralButtonsPanel, viewModel.CentralButtons, viewModel);
        AddButtons(_rightButtonsPanel, viewModel.RightButtons, viewModel);
    }

    private static void AddButtons(StackPanel panel, IEnumerable<MessageBoxButtonViewModel> buttons,
        MsBoxWithButtonsViewModelBase viewModel)
    {
        foreach (var button in buttons)
        {
            var control = new Button
            {
                Content = ButtonText(button),
                Tag = button.Tag,
                MinWidth = 80,
                HorizontalContentAlignment = Avalonia.Layout.HorizontalAlignment.Center,
                Command = viewModel.ButtonClickCommand,
                CommandParameter = button,
            };
            if (!string.IsNullOrEmpty(button.Classes))
                control.Classes.AddRange(button.Classes.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            panel.Children.Add(control);
        }
    }

    /// <summary>
    /// A button's caption: its content, or for a button without one its result in words ("UpgradeToUltimatePlan"
    /// reads "Upgrade To Ultimate Plan").
    /// </summary>
    private static string ButtonText(MessageBoxButtonViewModel button) =>
        button is MessageBoxButtonWithContentViewModel withContent
            ? withContent.ButtonContent
            : Regex.Replace(button.ButtonResult.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
}
