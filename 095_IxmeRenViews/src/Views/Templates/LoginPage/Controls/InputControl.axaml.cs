/*
 * Defines a reusable login-page input whose styled properties (placeholder, left icon, active
 * state, text, password mask character and a hideable-text flag) are exposed for its XAML markup
 * and for callers to bind. The constructor loads that markup and then looks up the named inner
 * element.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.LogicalTree;
using Avalonia.Markup.Xaml;
using Avalonia.Media;

namespace IxmeRen.Views.Views.Templates.LoginPage.Controls;

public class InputControl : UserControl {
	public static readonly StyledProperty<string> PlaceholderProperty =
		AvaloniaProperty.Register<InputControl, string>(name: nameof(Placeholder));

	public static readonly StyledProperty<IImage> LeftIconProperty =
		AvaloniaProperty.Register<InputControl, IImage>(name: nameof(LeftIcon));

	/// <summary>
	/// Unlike the other properties, this one starts as true.
	/// </summary>
	public static readonly StyledProperty<bool> IsActiveProperty =
		AvaloniaProperty.Register<InputControl, bool>(name: nameof(IsActive), defaultValue: true);

	/// <summary>
	/// Binds two-way by default, so typed text flows back to a bound source; starts as an empty
	/// string rather than null.
	/// </summary>
	public static readonly StyledProperty<string> TextProperty =
		AvaloniaProperty.Register<InputControl, string>(name: nameof(Text), defaultBindingMode: BindingMode.TwoWay,
		                                                defaultValue: string.Empty);

	public static readonly StyledProperty<char> PasswordCharProperty =
		AvaloniaProperty.Register<InputControl, char>(name: nameof(PasswordChar));

	public static readonly StyledProperty<bool> IsTextHideableProperty =
		AvaloniaProperty.Register<InputControl, bool>(name: nameof(IsTextHideable));

	/// <summary>
	/// Filled by InitializeComponent; stays null when no name scope or matching element exists.
	/// </summary>
	internal UserControl InputRootControl;

	public InputControl() => InitializeComponent();

	public string Placeholder {
		get => GetValue(PlaceholderProperty);
		set => SetValue(PlaceholderProperty, value);
	}

	public string Text {
		get => GetValue(TextProperty);
		set => SetValue(TextProperty, value);
	}

	public bool IsActive {
		get => GetValue(IsActiveProperty);
		set => SetValue(IsActiveProperty, value);
	}

	public IImage LeftIcon {
		get => GetValue(LeftIconProperty);
		set => SetValue(LeftIconProperty, value);
	}

	public char PasswordChar {
		get => GetValue(PasswordCharProperty);
		set => SetValue(PasswordCharProperty, value);
	}

	public bool IsTextHideable {
		get => GetValue(IsTextHideableProperty);
		set => SetValue(IsTextHideableProperty, value);
	}

	/// <summary>
	/// Passing false skips loading markup but still searches the current name scope.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true) {
		if (loadXaml) {
			AvaloniaXamlLoader.Load(this);
		}
		InputRootControl = this.FindNameScope()?.Find<UserControl>("InputRootControl");
	}
}
