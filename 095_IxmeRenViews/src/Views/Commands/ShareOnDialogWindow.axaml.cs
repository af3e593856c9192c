/*
 * Avalonia window for a share command that loads its XAML and, once activated, handles the view
 * model's CloseDialog interaction so the view model can close it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.ReactiveUI;
using Avalonia.Threading;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Services.CommandBuilders.Interfaces;
using IxmeRen.Views.Views.Commands.Base;
using ReactiveUI;
using System;
using System.Reactive;


namespace IxmeRen.Views.Views.Commands;

public class ShareOnDialogWindow : CommandWindowBase
{
    public ShareOnDialogWindow()
    {
        InitializeComponent(true, true);
        this.Activated += ShareOnDialogWindow_Activated;
    }

    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }

    /// <summary>
    /// The DataContext must implement IShareCommand by the time the window is activated; otherwise
    /// the cast yields null and the call throws.
    /// </summary>
    private void ShareOnDialogWindow_Activated(object? sender, EventArgs e)
    {
        (this.DataContext as IShareCommand)!.CloseDialog.RegisterHandler(CloseDialog);
    }

    public void OnButton_Click(object sender, RoutedEventArgs args)
    {
        ((Button)sender).Content = "Copied!";
    }

    /// <summary>
    /// Closes the window, then sets the Unit output so whoever raised the interaction receives its
    /// result.
    /// </summary>
    private void CloseDialog(IInteractionContext<Unit, Unit> interaction)
    {
        this.Close();
        interaction.SetOutput(Unit.Default);
    }
}
