/*
 * Defines a button with one extra bindable command beside the command every Button already has. It
 * builds its content from the paired markup, and it is styled exactly like a plain button.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Xaml.Interactions.Core;
using System.Windows.Input;
using Avalonia.Data;
using Avalonia.Interactivity;

namespace IxmeRen.Views.Controls
{
    public partial class CloseWindowButton : Button
    {
        public static readonly StyledProperty<ICommand> AdditionalCommandProperty =
            AvaloniaProperty.Register<CloseWindowButton, ICommand>(nameof(AdditionalCommand));

        public ICommand AdditionalCommand
        {
            get => GetValue(AdditionalCommandProperty);
            set => SetValue(AdditionalCommandProperty, value);
        }

        /// <summary>
        /// Returning Button makes styles and templates written for plain buttons match this
        /// subclass. Without it, Button selectors would not apply and the control would render
        /// unstyled.
        /// </summary>
        protected override Type StyleKeyOverride => typeof(Button);

        public CloseWindowButton()
        {
            InitializeComponent();
        }
    }
}
