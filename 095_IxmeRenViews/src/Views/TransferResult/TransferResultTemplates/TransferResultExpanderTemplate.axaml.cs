/*
 * Defines a content control that carries the state and slots for a collapsible transfer-result
 * section: whether it is expanded, whether its arrow shows, header content and height, and the
 * body content. Each value is an Avalonia styled property, so XAML, bindings and styles can set
 * it.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.TransferResult.TransferResultTemplates
{
    public class TransferResultExpanderTemplate : ContentControl
    {
        /// <summary>
        /// Filled only by the bool overload of InitializeComponent. It stays null when no name
        /// scope exists or no element has that name.
        /// </summary>
        internal ContentControl? TransferResultExpanderTemplateRootControl;

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);

        /// <summary>
        /// With loadXaml false, XAML loading is skipped but the named-element lookup still runs
        /// against whatever name scope is already attached.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }

            TransferResultExpanderTemplateRootControl = this.FindNameScope()?.Find<ContentControl>("TransferResultExpanderTemplateRootControl");
        }

        public TransferResultExpanderTemplate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts collapsed, since the registered default is false.
        /// </summary>
        public static readonly StyledProperty<bool> IsExpandedProperty =
            AvaloniaProperty.Register<TransferResultExpanderTemplate, bool>(nameof(IsExpanded), defaultValue: false);

        public bool IsExpanded
        {
            get => GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the arrow shows unless it is turned off.
        /// </summary>
        public static readonly StyledProperty<bool> IsExpanderArrowVisibleProperty =
            AvaloniaProperty.Register<TransferResultExpanderTemplate, bool>(nameof(IsExpanderArrowVisible), defaultValue: true);

        public bool IsExpanderArrowVisible
        {
            get => GetValue(IsExpanderArrowVisibleProperty);
            set => SetValue(IsExpanderArrowVisibleProperty, value);
        }

        public static readonly StyledProperty<object?> HeaderContentProperty =
            AvaloniaProperty.Register<TransferResultExpanderTemplate, object?>(nameof(HeaderContent), defaultValue: null);

        public object? HeaderContent
        {
            get => GetValue(HeaderContentProperty);
            set => SetValue(HeaderContentProperty, value);
        }

        /// <summary>
        /// Defaults to 0 until a style or binding supplies a height.
        /// </summary>
        public static readonly StyledProperty<double> HeaderHeightProperty =
            AvaloniaProperty.Register<TransferResultExpanderTemplate, double>(nameof(HeaderHeight), defaultValue: 0);

        public double HeaderHeight
        {
            get => GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }

        public static readonly StyledProperty<object?> ExpanderContentProperty =
            AvaloniaProperty.Register<TransferResultExpanderTemplate, object?>(nameof(ExpanderContent), defaultValue: null);

        public object? ExpanderContent
        {
            get => GetValue(ExpanderContentProperty);
            set => SetValue(ExpanderContentProperty, value);
        }
    }
}
