/*
 * A content control that loads its paired XAML markup when constructed and exposes one string,
 * AdditionalInfo, as a styled property so markup can bind or style it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using Avalonia.Styling;

namespace IxmeRen.Views.Controls.ServiceSidebar.Utils
{
    public partial class AdditionalAccountInfoTemplate : ContentControl
    {
        public string AdditionalInfo
        {
            get => GetValue(AdditionalInfoProperty);
            set => SetValue(AdditionalInfoProperty, value);
        }
        /// <summary>
        /// No default value is given at registration, so AdditionalInfo stays null until it is set
        /// or bound.
        /// </summary>
        public static readonly StyledProperty<string> AdditionalInfoProperty = AvaloniaProperty.Register<AdditionalAccountInfoTemplate, string>(
            nameof(AdditionalInfo));
        public AdditionalAccountInfoTemplate()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
