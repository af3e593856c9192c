#pragma warning disable 1591

namespace IxmeRen.Views.Views.Commands {
    using Avalonia;
    using Avalonia.Animation;
    using Avalonia.Collections;
    using Avalonia.Controls;
    using Avalonia.Controls.Converters;
    using Avalonia.Controls.Metadata;
    using Avalonia.Controls.Primitives;
    using Avalonia.Data;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.Layout;
    using Avalonia.Markup.Xaml;
    using Avalonia.Markup.Xaml.MarkupExtensions;
    using Avalonia.Markup.Xaml.Styling;
    using Avalonia.Markup.Xaml.Templates;
    using Avalonia.Media;
    using Avalonia.Media.Imaging;
    using Avalonia.Styling;
    using IxmeRen.Abstractions.Localization;
    using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
    using IxmeRen.Views.Controls;
    using IxmeRen.Views.Converters;
    using IxmeRen.Views.Views.Commands.Base;
    using IxmeRen.Views.Views.Commands.Controls;
    using IxmeRen.Views.Views.Commands.Templates;
    
    
    public class SortInPlaylistWindow : CommandWindowBase {
        
        public SortInPlaylistWindow() {
            this.InitializeComponent(true, true);
        }
        
        public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true) {
            if (loadXaml) {
                AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
