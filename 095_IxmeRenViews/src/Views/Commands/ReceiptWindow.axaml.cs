/*
 * Shows a receipt window that, after construction, hands itself and its target item's title to
 * ControlToImageBuilder, and exposes the current time formatted for the active localization.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.Views.Helpers;
using System;
using Avalonia.Threading;
using IxmeRen.Views.Views.Commands.Base;


namespace IxmeRen.Views.Views.Commands
{
    public class ReceiptWindow : CommandWindowBase
    {
        /// <summary>
        /// Evaluated on each read, so it reflects the localization's format and culture at that
        /// moment.
        /// </summary>
        public string TimeNow => DateTime.Now.ToString(LocalizationProvider.CurrentLocalization.ReceiptDateTimeFormat, LocalizationProvider.CurrentLocalization.Culture);
        public ReceiptWindow()
        {
            this.InitializeComponent();
            
            // Queued on the UI thread so it runs after the constructor returns. By then
            // DataContext must be a ReceiptModeCommandVmBase whose TargetItem is a
            // IxmeRenModelBase.
            Dispatcher.UIThread.InvokeAsync(async () =>
            {
                await ControlToImageBuilder.BuildImageAsync(this, ((IxmeRenModelBase)(DataContext as ReceiptModeCommandVmBase).TargetItem).Title);
            });
        }

        internal Window ReceiptWindowRootControl;
        /// <summary>
        /// With loadXaml false no markup is loaded, and ReceiptWindowRootControl is null whenever
        /// no name scope is found.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
            ReceiptWindow receiptWindow = this;
            Avalonia.Controls.INameScope nameScope = Avalonia.Controls.NameScopeExtensions.FindNameScope((Avalonia.LogicalTree.ILogical) this);
            Window window;
            if (nameScope == null)
                window = (Window) null;
            else
                window = Avalonia.Controls.NameScopeExtensions.Find<Window>(nameScope, "ReceiptWindowRootControl");
            receiptWindow.ReceiptWindowRootControl = window;
        }
    }
}
