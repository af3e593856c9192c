/*
 * A settings user control that, once initialized, ties its start-page combo box selection to the
 * SelectedInitialPage property of the view-settings tab taken from SettingsViewModel.
 */
using Avalonia.Controls;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using IxmeRen.Views.Helpers;

namespace IxmeRen.Views.Views.Settings.ViewSettings
{
    public partial class ViewSettingsControl : UserControl
    {
        /// <summary>
        /// Stays null until OnInitialized assigns it, so nothing in the constructor may use it.
        /// </summary>
        ViewSettingsTab _selectedSettingsTab = null!;

        public ViewSettingsControl()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized()
        {
            _selectedSettingsTab = SettingsViewModel.ViewSettingsTab;

            SelectingItemsControlBindingHelper.BindSelectedItem<ViewSettingsTab>(
                SelectedStartPageCombobox,
                _selectedSettingsTab,
                x => x.SelectedInitialPage);

            base.OnInitialized();
        }
    }
}
