using System;
using System.Globalization;
using Avalonia;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

public class SortDirectionEnumConverter : IValueConverter
{
    /// <summary>
    /// The sort direction's label; labels are fixed English text, as the period labels are.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is SortDirectionEnum direction
            ? direction switch
            {
                SortDirectionEnum.Ascending => "Ascending",
                SortDirectionEnum.Descending => "Descending",
                _ => direction.ToString()
            }
            : AvaloniaProperty.UnsetValue;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
