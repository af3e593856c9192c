using System;
using System.Collections.ObjectModel;
using System.Reactive;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.WindowViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The main view's view model: it holds the view models of the program's pages (built by
/// MainViewModelBuilder), the side bar of sections, the queue of jobs and the main window's state.
/// The pages' own members are in the other parts of this class.
/// </summary>
public partial class MainViewModel : HelpViewModel
{
    private bool _isShiftKeyPressed;
    private bool _isTransferButtonPanelVisible = true;
    private bool _isBusy;
    private bool _isLoading;
    private bool _isCloseRequested;
    private double _progress;
    private string _statusText = string.Empty;
    private string _searchText = string.Empty;
    private SectionViewModelBase _selectedSidebarItem;
    private Action _normalizeWindow;
    private Action _minimizeWindow;

    public MainViewModel()
    {
        GoHomeCommand = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateToStartPage());
        OpenHelpCommand = ReactiveCommand.Create(() => IxmeRenConfig.HelpPage.OpenUrl());
        CancelTransferCommand = ReactiveCommand.Create(CancelJobs);
        WindowClosingCommand = ReactiveCommand.Create<WindowClosingEventArgs>(_ => CancelJobs());
        UndoCommand = ReactiveCommand.Create(() => FocusedTextBox()?.Undo());
        RedoCommand = ReactiveCommand.Create(() => FocusedTextBox()?.Redo());
        CutCommand = ReactiveCommand.Create(() => FocusedTextBox()?.Cut());
        CopyCommand = ReactiveCommand.Create(() => FocusedTextBox()?.Copy());
        PasteCommand = ReactiveCommand.Create(() => FocusedTextBox()?.Paste());
        DeleteCommand = ReactiveCommand.Create(DeleteSelectedText);
        SelectAllCommand = ReactiveCommand.Create(() => FocusedTextBox()?.SelectAll());
    }

    public SignInWindowViewModel SignInWindowViewModel { get; set; } = new();

    public Services.Updates.Updater Updater { get; } = new();

    public bool IsShiftKeyPressed
    {
        get => _isShiftKeyPressed;
        set => SetProperty(ref _isShiftKeyPressed, value);
    }

    public bool IsTransferButtonPanelVisible
    {
        get => _isTransferButtonPanelVisible;
        set => SetProperty(ref _isTransferButtonPanelVisible, value);
    }

    /// <summary>
    /// The jobs (transfers, syncs) that run or ran in this session.
    /// </summary>
    public ObservableCollection<TaskQItem> TaskQItems { get; } = new();

    public bool IsBusy
    {
        get => _isBusy;
        set
        {
            SetProperty(ref _isBusy, value);
            this.RaisePropertyChanged(nameof(IsIdle));
            this.RaisePropertyChanged(nameof(CanTransfer));
        }
    }

    public bool IsIdle => !IsBusy;

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    public double Progress
    {
        get => _progress;
        set => SetProperty(ref _progress, value);
    }

    public string StatusText
    {
        get => _statusText;
        set => SetProperty(ref _statusText, value);
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            if (SetProperty(ref _searchText, value ?? string.Empty))
            {
                FilterSidebar();
            }
        }
    }

    public bool IsTrial => IxmeRenLogin.LicenseInfo.IsTrial;

    public bool IsPremium => IxmeRenLogin.LicenseInfo.IsFullLicense;

    /// <summary>
    /// The program's signed-in user (the receipt's card holder).
    /// </summary>
    public IxmeRenLogin Account { get; set; }

    /// <summary>
    /// The sections (services) in the side bar.
    /// </summary>
    public ObservableCollection<SectionViewModelBase> SidebarItems { get; } = new();

    public SectionViewModelBase SelectedSidebarItem
    {
        get => _selectedSidebarItem;
        set
        {
            SetProperty(ref _selectedSidebarItem, value);
            this.RaisePropertyChanged(nameof(CanTransfer));
            this.RaisePropertyChanged(nameof(UserInfoViewModel));
            this.RaisePropertyChanged(nameof(Navigator));
            this.RaisePropertyChanged(nameof(SelectedTab));
            this.RaisePropertyChanged(nameof(IsTransferButtonVisible));
        }
    }

    public bool CanTransfer => SelectedSidebarItem != null && IsIdle;

    public bool IsTransferButtonVisible => SelectedSidebarItem != null;

    /// <summary>
    /// True once the window is asked to close (the window closes itself on it).
    /// </summary>
    public bool IsCloseRequested
    {
        get => _isCloseRequested;
        set => SetProperty(ref _isCloseRequested, value);
    }

    public ReactiveCommand<Unit, Unit> GoHomeCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenHelpCommand { get; }

    /// <summary>
    /// The affiliate window's "Join": the affiliate programme's sign-up page.
    /// </summary>
    public ReactiveCommand<Unit, Unit> ApplyCommand { get; } = ReactiveCommand.Create(() => IxmeRenConfig.AffiliatePage.OpenUrl());

    public ReactiveCommand<Unit, Unit> CancelTransferCommand { get; }
    public ReactiveCommand<WindowClosingEventArgs, Unit> WindowClosingCommand { get; }

    /// <summary>
    /// The edit menu of macOS: acts on the text box that has the focus.
    /// </summary>
    public ReactiveCommand<Unit, Unit> UndoCommand { get; }
    public ReactiveCommand<Unit, Unit> RedoCommand { get; }
    public ReactiveCommand<Unit, Unit> CutCommand { get; }
    public ReactiveCommand<Unit, Unit> CopyCommand { get; }
    public ReactiveCommand<Unit, Unit> PasteCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectAllCommand { get; }

    /// <summary>
    /// Lets the view model restore or minimize the main window without a reference to it.
    /// </summary>
    public void SetWindowCallbacks(Action normalizeWindow, Action minimizeWindow)
    {
        _normalizeWindow = normalizeWindow;
        _minimizeWindow = minimizeWindow;
    }

    public void NormalizeWindow() => _normalizeWindow?.Invoke();

    public void MinimizeWindow() => _minimizeWindow?.Invoke();

    private static TextBox FocusedTextBox()
    {
        var window = (Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;
        return window?.FocusManager?.GetFocusedElement() as TextBox;
    }

    private static void DeleteSelectedText()
    {
        var textBox = FocusedTextBox();
        if (textBox == null || string.IsNullOrEmpty(textBox.SelectedText))
        {
            return;
        }

        var start = Math.Min(textBox.SelectionStart, textBox.SelectionEnd);
        textBox.Text = textBox.Text.Remove(start, textBox.SelectedText.Length);
        textBox.CaretIndex = start;
    }

    private void CancelJobs()
    {
        foreach (var item in TaskQItems)
        {
            if (item.State < TaskState.Complete)
            {
                item.State = TaskState.Canceled;
            }
        }

        IsBusy = false;
    }
}
