using System;
using System.Globalization;
using Avalonia.Data;
using Avalonia.Data.Converters;

namespace IxmeRen.Views.Converters;

public class VkAuthStateConverter : IValueConverter
{
    /// <summary>
    /// The name of the VK sign-in's state that the form's triggers compare ("LoadingState",
    /// "CaptchaWebViewState", "VkDefaultState"): a state given by name stays as it is, a state
    /// object gives its type's name.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value as string ?? value?.GetType().Name;

    /// <summary>
    /// The form's triggers only read the state; nothing goes back to the view model.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        BindingOperations.DoNothing;
}
