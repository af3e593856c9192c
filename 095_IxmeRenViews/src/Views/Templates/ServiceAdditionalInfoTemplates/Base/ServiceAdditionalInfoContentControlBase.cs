/*
 * Base content control that exposes a styled authorizing-state property, which XAML styles and
 * bindings can read or set.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Views.Templates.ServiceAdditionalInfoTemplates.Base;

public class ServiceAdditionalInfoContentControlBase : ContentControl
{
	/// <summary>
	/// The value defaults to the enum's default and is not inherited by child controls.
	/// </summary>
	public static readonly StyledProperty<ServiceAuthorizingState> ServiceAuthorizingStateProperty =
		AvaloniaProperty.Register<ServiceAdditionalInfoContentControlBase, ServiceAuthorizingState>(
			nameof(ServiceAuthorizingState), default, false);

	public ServiceAuthorizingState ServiceAuthorizingState
	{
		get => GetValue(ServiceAuthorizingStateProperty);
		set => SetValue(ServiceAuthorizingStateProperty, value);
	}
}
