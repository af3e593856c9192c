/*
 * Loads the control's XAML markup and keeps a reference to its named items template.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.AutosyncControls.Base;
using IxmeRen.Views.Controls.AutosyncControls.Templates;

namespace IxmeRen.Views.Controls.AutosyncControls
{
    public class AutosyncTracksControl : AutoSyncItemsControlBase
    {
        internal AutoSyncItemsTemplate ItemsTemplate;

        protected override void InitializeComponent()
            => AvaloniaXamlLoader.Load(this);

        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);

            ItemsTemplate = this.FindNameScope()?.Find<AutoSyncItemsTemplate>(nameof(ItemsTemplate));
        }
    }
}
