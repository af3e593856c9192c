/*
 * A content control that loads its paired XAML when constructed and adds two styled properties, an
 * arbitrary menu content object and an online-mode flag, which markup, styles or bindings can set.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Metadata;
using Avalonia.Styling;
using Avalonia.Threading;
using Avalonia.VisualTree;

namespace IxmeRen.Views.Views.Templates
{
	public partial class DropDownMenuTemplate : ContentControl
	{
		/// <summary>
		/// No default value is given, so MenuContent is null until something assigns it.
		/// </summary>
		public static readonly StyledProperty<object> MenuContentProperty = AvaloniaProperty.Register<DropDownMenuTemplate, object>(nameof(MenuContent));

		public object MenuContent
		{
			get => GetValue(MenuContentProperty);
			set => SetValue(MenuContentProperty, value);
		}

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public static readonly StyledProperty<bool> IsOnlineModeProperty = AvaloniaProperty.Register<DropDownMenuTemplate, bool>(nameof(IsOnlineMode));

		public bool IsOnlineMode
		{
			get => GetValue(IsOnlineModeProperty);
			set => SetValue(IsOnlineModeProperty, value);
		}

		public DropDownMenuTemplate()
		{
			// Fills this control from its XAML file, so everything declared there exists once the
			// constructor returns.
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
