/*
 * Keeps the add button of the auto-sync results webhook option enabled only while none of its
 * endpoints is still in the New edit state. It subscribes in OnInitialized to the endpoint
 * collection as a DynamicData change set, and disposes that subscription when the control leaves
 * the visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using DynamicData;
using DynamicData.Binding;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Settings.WebHooksSettings;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.SettingsTabs;
using IxmeRen.Views.Views.Settings.WebHooksSettings.Controls;
using ReactiveUI;
using System;
using System.Linq;
using System.Reactive.Linq;
#pragma warning disable CS8618 // Non-nullable field must contain a value when exiting constructor. Consider declaring as nullable.

namespace IxmeRen.Views.Views.Settings.WebHooksSettings
{
    public partial class WebHooksSettingsControl : UserControl
    {
        private WebHooksSettingsTab _webHooksSettingsTab;
        public WebHooksSettingsControl()
        {
            this.InitializeComponent(true);
        }
        private IDisposable _subscription;
        protected override void OnInitialized()
        {
            _webHooksSettingsTab = SettingsViewModel.WebHooksSettingsTab;
            // AutoRefresh re-emits whenever an endpoint's State changes, not only when endpoints
            // are added or removed, and ObserveOn moves the button update onto the UI thread.
            _subscription = _webHooksSettingsTab.SendAutoSyncResultWebHookOption.Endpoints
                .ToObservableChangeSet()
                .AutoRefresh(x => x.EditWithConfirmationViewModel.State)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ =>
                {
                    // Recomputed over the whole list on each change: with two endpoints where one
                    // is New, All returns false and the button is disabled.
                    this.AutoSyncSendResultsOption.AddButton.IsEnabled = _webHooksSettingsTab.SendAutoSyncResultWebHookOption.Endpoints.All(e => e.EditWithConfirmationViewModel.State != EditStateKey.New);
                });
            base.OnInitialized();
        }
        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
        {
            _subscription?.Dispose();
            base.OnDetachedFromVisualTree(e);
        }
    }
}
