/*
 * Main user control that toggles pulse-animation style classes on the upgrade button and its image
 * and text, routes preset selection to the transfer-to page, and shows or hides the transfer
 * button panel from progress bar changes. The animation classes are applied when UsePulseAnimation
 * is set and again once the button's template is applied. The progress handler reads the view
 * model's task queue on each progress bar property change.
 */
using System;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Styling;
using Avalonia.Xaml.Interactivity;
using Avalonia.Xaml.Interactions.Core;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.Views.Views;

public partial class MainView : UserControl
{
    private ProgressBar _progressBar;
    
    private Button _upgradeToProButton;

    private bool _usePulseAnimation;

    public MainView()
    {
        InitializeComponent();
        _upgradeToProButton = this.Find<Button>("UpgradeToProButton");
        // Reapplies the current flag once the template exists, so a value set earlier still
        // reaches the button's content.
        _upgradeToProButton.TemplateApplied += (_, _) =>
        {
            SetUpgradeToProButtonAnimation(UsePulseAnimation);
        };
        
        _progressBar = this.Find<ProgressBar>("progress");
        // PropertyChanged fires for every property of the progress bar, not only Value.
        _progressBar.PropertyChanged += MainView_PropertyChanged;
    }

    public bool UsePulseAnimation
    {
        get => _usePulseAnimation;
        set
        {
            _usePulseAnimation = value;
            SetUpgradeToProButtonAnimation(value);
        }
    }
    
    private void SetUpgradeToProButtonAnimation(bool value)
    {
        if (value)
        {
            _upgradeToProButton.Classes.Add("UpgradeToProAnimation");
        }
        else
        {
            _upgradeToProButton.Classes.Remove("UpgradeToProAnimation");
        }
        // When the content is not a StackPanel, only the button's own class is toggled.
        if ((_upgradeToProButton?.Content as StackPanel) is not StackPanel stackPanel)
            return;

        var image = stackPanel.Children[0] as Image;
        var textBlock = stackPanel.Children[1] as TextBlock;

        if (UsePulseAnimation)
        {
            image?.Classes.Add("UpgradeToProImageAnimation");

            textBlock?.Classes.Add("UpgradeToProTextAnimation");
        }
        else
        {
            image?.Classes.Remove("UpgradeToProImageAnimation");

            textBlock?.Classes.Remove("UpgradeToProTextAnimation");
        }
    }

    protected override void OnDataContextChanged(EventArgs e)
    {
        if (this.DataContext is MainViewModel { PresetNotificationViewModel: not null } mvm)
        {
            // Each data context change replaces the callback, so only the latest view model's
            // preset selection navigates.
            mvm.PresetNotificationViewModel.PresetSelected = () =>
            {
                IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer.MainPage.TransferNavigation.NavigateToTransferToPage();
            };
        }
        
        base.OnDataContextChanged(e);
    }

    private void MainView_PropertyChanged(object? sender, AvaloniaPropertyChangedEventArgs e)
    {
        if (this.DataContext is not MainViewModel viewModel)
            return;

        if (_progressBar.Value > 0)
        {
            viewModel.IsTransferButtonPanelVisible = false;
        }

        // Example: with two queued items, one Complete and one still running, and Value 40, the
        // panel stays hidden; once both are Complete or later, it shows and Value resets to 0.
        if (viewModel.TaskQItems == null || viewModel.TaskQItems.Count == 0 ||
            viewModel.TaskQItems.All(x => x.State >= TaskState.Complete) || _progressBar.Value == 0)
        {
            viewModel.IsTransferButtonPanelVisible = true;
            _progressBar.Value = 0;
        }
    }
}
