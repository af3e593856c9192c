/*
 * Loads this control's XAML, then stores the element named ImportedWebUrlsSettingsRootControl in a
 * field so code can reach it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;

namespace IxmeRen.Views.Views.Settings.ImportedResourcesSettings
{
    public class ImportedWebUrlsSettingsControl : UserControl
    {
        internal UserControl ImportedWebUrlsSettingsRootControl;
        public ImportedWebUrlsSettingsControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Passing false skips loading, so the lookup below only finds names from XAML loaded
        /// earlier.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            this.ImportedWebUrlsSettingsRootControl = this.FindNameScope()?.Find<UserControl>("ImportedWebUrlsSettingsRootControl");
        }
    }
}
