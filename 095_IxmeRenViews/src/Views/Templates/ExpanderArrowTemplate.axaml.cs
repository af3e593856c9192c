/*
 * Content control that loads its XAML, then finds the named root control. IsOpened is a styled
 * boolean, false by default, that styles and bindings can use.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Templates
{
    public class ExpanderArrowTemplate : ContentControl
    {
        internal ContentControl ExpanderArrowTemplateRootControl;

        public ExpanderArrowTemplate()
        {
            InitializeComponent();
        }

        public static readonly StyledProperty<bool> IsOpenedProperty = AvaloniaProperty.Register<ExpanderArrowTemplate, bool>(nameof(IsOpened));

        public bool IsOpened
        {
            get => GetValue(IsOpenedProperty);
            set => SetValue(IsOpenedProperty, value);
        }

        /// <summary>
        /// The lookup runs after loading because the load creates the name scope. If no scope is
        /// found, the field stays null.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }

            ExpanderArrowTemplateRootControl = this.FindNameScope()?.Find<ContentControl>("ExpanderArrowTemplateRootControl");
        }
    }
}
