/*
 * Avalonia control that shows or hides a header grid through expand and collapse buttons. Each
 * click hides the pressed button and shows the other one. If the bound tab's service hides its
 * header, the grid and both buttons start hidden.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Helper.MediaItemsVisibility;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;

namespace IxmeRen.Views.Controls.ServiceControls;

public partial class ItemContentControl : UserControl
{
    public ItemContentControl()
    {
        InitializeComponent();

        // The named buttons exist only after InitializeComponent, so handlers are attached
        // afterwards.
        collapseBtn.Click+=CollapseButtonClick;
        expandBtn.Click+=ExpandButtonClick;
    }

    protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
    {
        base.OnApplyTemplate(e);

        // DataContext must be a TabWithTracksViewModelBase by the time the template applies;
        // otherwise the cast yields null and reading Service throws.
        if (((base.DataContext as IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabWithTracksViewModelBase)!).Service.IsHeaderVisible == false)
        {
            this.headerGrid.IsVisible=false;
            // With both buttons hidden, the user has no way to reopen the header.
            this.expandBtn.IsVisible = false;
            this.collapseBtn.IsVisible = false;
        }

    }

    private void ExpandButtonClick(object? sender, RoutedEventArgs e)
    {
        headerGrid.IsVisible = true;
        collapseBtn.IsVisible = true;
        expandBtn.IsVisible = false;
    }
    private void CollapseButtonClick(object? sender, RoutedEventArgs e)
    {
        headerGrid.IsVisible = false;
        this.expandBtn.IsVisible = true;
        this.collapseBtn.IsVisible = false;
    }
}
