/*
 * Loads this control's XAML, then stores the element named ImportedFilesSettingsRootControl in a
 * field so code can reach it.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.Platform.Storage;

namespace IxmeRen.Views.Views.Settings.ImportedResourcesSettings
{
    public class ImportedFilesSettingsControl : UserControl
    {
        internal UserControl ImportedFilesSettingsRootControl;
        public ImportedFilesSettingsControl()
        {
            InitializeComponent();
        }
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            this.ImportedFilesSettingsRootControl = this.FindNameScope()?.Find<UserControl>("ImportedFilesSettingsRootControl");
        }
        
    }
}
