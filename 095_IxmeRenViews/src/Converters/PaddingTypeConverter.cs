/*
 * Type converter that turns a string, double or int into a Thickness with the same value on all
 * four sides.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Avalonia;

namespace IxmeRen.Views.Converters;

public class PaddingTypeConverter : TypeConverter
{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => 
        sourceType == typeof(string) || sourceType == typeof(double) || sourceType == typeof(int);

    /// <summary>
    /// Strings are parsed with the supplied culture's number format, e.g. "4" gives Thickness(4); a
    /// parse failure throws, and any other type throws ArgumentOutOfRangeException.
    /// </summary>
    public override object? ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object? value) => 
        value switch
        {
            string x => new Thickness(double.Parse(x, culture)), double x => new Thickness(x), int x => new Thickness(x),
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
}
