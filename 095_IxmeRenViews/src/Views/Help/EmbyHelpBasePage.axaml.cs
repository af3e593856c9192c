/*
 * A reusable Avalonia user control for help pages that exposes three bindable string values: a
 * service name, a server download link and a remote access guide link. Its constructor loads the
 * control's XAML and then looks up the element named EmbyHelpBase.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Media;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Help
{
    public class EmbyHelpBasePage : UserControl
    {
        private string _serviceName;
        private string _remoteAccessGuideLink;
        private string _serverDownloadLink;

        /// <summary>
        /// Set by InitializeComponent from the name scope, so it is null before that call or when
        /// no such element is found.
        /// </summary>
        internal UserControl EmbyHelpBase;

        /// <summary>
        /// The getter and setter lambdas both go through the CLR property, so the value is stored
        /// in the backing field rather than in Avalonia's property store.
        /// </summary>
        public static readonly DirectProperty<EmbyHelpBasePage, string> ServiceNameProperty =
            Avalonia.AvaloniaProperty.RegisterDirect<EmbyHelpBasePage, string>(
                nameof(ServiceName),
                o => o.ServiceName,
                (o, v) => o.ServiceName = v);

        public string ServiceName
        {
            get { return _serviceName; }
            // SetAndRaise writes the field and raises a change notification only when the new
            // value differs from the stored one.
            set { SetAndRaise(ServiceNameProperty, ref _serviceName, value); }
        }

        public static readonly DirectProperty<EmbyHelpBasePage, string> ServerDownloadLinkProperty =
            Avalonia.AvaloniaProperty.RegisterDirect<EmbyHelpBasePage, string>(
                nameof(ServerDownloadLink),
                o => o.ServerDownloadLink,
                (o, v) => o.ServerDownloadLink = v);

        public string ServerDownloadLink
        {
            get { return _serverDownloadLink; }
            set { SetAndRaise(ServerDownloadLinkProperty, ref _serverDownloadLink, value); }
        }

        public static readonly DirectProperty<EmbyHelpBasePage, string> RemoteAccessGuideLinkProperty =
            Avalonia.AvaloniaProperty.RegisterDirect<EmbyHelpBasePage, string>(
                nameof(RemoteAccessGuideLink),
                o => o.RemoteAccessGuideLink,
                (o, v) => o.RemoteAccessGuideLink = v);

        public string RemoteAccessGuideLink
        {
            get { return _remoteAccessGuideLink; }
            set { SetAndRaise(RemoteAccessGuideLinkProperty, ref _remoteAccessGuideLink, value); }
        }

        public EmbyHelpBasePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With loadXaml false the markup is not loaded, but the named element is still looked up.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }

            EmbyHelpBase = this.FindNameScope()?.Find<UserControl>("EmbyHelpBase");
        }
    }
}
