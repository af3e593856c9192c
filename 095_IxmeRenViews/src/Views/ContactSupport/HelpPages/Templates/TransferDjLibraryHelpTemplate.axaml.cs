/*
 * Loads the view's XAML markup on construction, then looks up the root content control by name in
 * the name scope that loading produces and keeps it in a field for the class's code.
 */
#pragma warning disable 1591

namespace IxmeRen.Views.Views.ContactSupport.HelpPages.Templates
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Controls.Primitives;
    using Avalonia.Data;
    using Avalonia.Markup.Xaml;
    using Avalonia.Media;
    using Avalonia.Styling;
    using Avalonia.Media.Imaging;
    using Avalonia.Platform;
    using Avalonia.Input;
    using Avalonia.Input.Raw;
    using Avalonia.Controls.Templates;
    using Avalonia.Controls.Documents;
    using Avalonia.Animation;
    using Avalonia.Collections;
    using Avalonia.Interactivity;
    using Avalonia.Layout;
    using Avalonia.Markup.Xaml.MarkupExtensions;
    using Avalonia.Metadata;
    using IxmeRen.Abstractions.Localization;
    using IxmeRen.Views.Controls;
    using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base;
    
    
    /// <summary>
    /// A class representing the interaction logic for the
    /// <see cref="T:IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.TransferDjLibraryHelpTemplate"/> view.
    /// </summary>
    public class TransferDjLibraryHelpTemplate : DjTransferBaseHelpTemplate
    {
        /// <summary>
        /// Set only by InitializeComponent; it stays null before that call, and also when no name
        /// scope exists.
        /// </summary>
        internal global::Avalonia.Controls.ContentControl TransferDjLibraryHelpTemplateRootControl;
        
        public TransferDjLibraryHelpTemplate()
        {
            // Passing true loads the markup before the name lookup, since the lookup needs the
            // name scope that loading creates; calling with false would only repeat the lookup.
            InitializeComponent(true);
        }
        
        /// <summary>
        /// Initializes the component by loading the XAML file.
        /// </summary>
        /// <param name="loadXaml">'True' to load the XAML file; 'False' to not load.</param>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            this.TransferDjLibraryHelpTemplateRootControl = this.FindNameScope()?.Find<global::Avalonia.Controls.ContentControl>("TransferDjLibraryHelpTemplateRootControl");
        }
    }
}
#pragma warning restore 1591
