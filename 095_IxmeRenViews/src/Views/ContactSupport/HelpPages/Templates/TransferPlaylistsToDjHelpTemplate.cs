/*
 * A help-page template for transferring playlists, built on the DJ transfer base template. It adds
 * a styled string property that names the destination service. A computed title falls back to the
 * inherited ServiceTitle when that property is null. The constructor loads the XAML markup and
 * then looks up a named root ContentControl, so that field is filled only after loading.
 */
namespace IxmeRen.Views.Views.ContactSupport.HelpPages.Templates
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Controls.Chrome;
    using Avalonia.Controls.Documents;
    using Avalonia.Controls.Metadata;
    using Avalonia.Controls.Presenters;
    using Avalonia.Controls.Primitives;
    using Avalonia.Data;
    using Avalonia.Interactivity;
    using Avalonia.Markup.Xaml;
    using Avalonia.Markup.Xaml.MarkupExtensions;
    using Avalonia.Markup.Xaml.Templates;
    using Avalonia.Markup.Xaml.XamlIl.Runtime;
    using Avalonia.Media;
    using Avalonia.Metadata;
    using Avalonia.Styling;
    using Avalonia.Data.Core.Plugins;
    using System.Runtime.CompilerServices;
    using IxmeRen;
    using IxmeRen.ViewModels;
    
    
    /// <summary>
    /// TransferPlaylistsToDjHelpTemplate
    /// </summary>
    public class TransferPlaylistsToDjHelpTemplate : global::IxmeRen.Views.Views.ContactSupport.HelpPages.Templates.Base.DjTransferBaseHelpTemplate
    {
        
        /// <summary>
        /// Identifies the <see cref="ServiceTransferToTitle"/> property.
        /// </summary>
        public static readonly StyledProperty<string> ServiceTransferToTitleProperty =
            AvaloniaProperty.Register<TransferPlaylistsToDjHelpTemplate, string>(nameof(ServiceTransferToTitle));
        
        /// <summary>
        /// Null until InitializeComponent runs, and stays null if no name scope or no control with
        /// this name is found.
        /// </summary>
        internal global::Avalonia.Controls.ContentControl TransferPlaylistsToDjHelpTemplateRootControl;

        /// <summary>
        /// Gets or sets the <see cref="ServiceTransferToTitle"/> property.
        /// </summary>
        public string ServiceTransferToTitle
        {
            get => GetValue<string>(ServiceTransferToTitleProperty);
            set => SetValue(ServiceTransferToTitleProperty, value);
        }

        /// <summary>
        /// Falls back only on null, so an empty ServiceTransferToTitle is returned as is rather
        /// than replaced.
        /// </summary>
        public string DestinationServiceTitle => ServiceTransferToTitle ?? ServiceTitle;
        public TransferPlaylistsToDjHelpTemplate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With loadXaml false no markup is loaded, so the lookup succeeds only if an existing name
        /// scope already holds the named control.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
            TransferPlaylistsToDjHelpTemplateRootControl = this.FindNameScope()?.Find<global::Avalonia.Controls.ContentControl>("TransferPlaylistsToDjHelpTemplateRootControl");
        }
    }
}
