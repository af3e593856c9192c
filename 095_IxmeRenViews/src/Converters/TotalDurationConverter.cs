using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.Views.Converters;

/// <summary>
/// The summed duration of the tracks ("1:02:05", or "4:05" under an hour); a track whose duration does not read as
/// minutes and seconds (or hours, minutes and seconds) counts for nothing.
/// </summary>
public class TotalDurationConverter : IValueConverter
{
    private static readonly string[] Formats = { @"m\:ss", @"mm\:ss", @"h\:mm\:ss", @"hh\:mm\:ss", @"d\.hh\:mm\:ss" };

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not IEnumerable<IxmeRenTrack> tracks)
            return string.Empty;

        var total = tracks.Aggregate(TimeSpan.Zero, (sum, track) =>
            TimeSpan.TryParseExact(track?.Duration?.Trim() ?? string.Empty, Formats, CultureInfo.InvariantCulture, out var duration)
                ? sum + duration
                : sum);

        return total.TotalHours >= 1
            ? $"{(int)total.TotalHours}:{total.Minutes:00}:{total.Seconds:00}"
            : $"{total.Minutes}:{total.Seconds:00}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
