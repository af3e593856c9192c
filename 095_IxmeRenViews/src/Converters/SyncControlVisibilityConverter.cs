using System;
using System.Globalization;
using Avalonia.Data.Converters;
using IxmeRen.ViewModels;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.Views.Converters;

/// <summary>
/// True when the selected sync type (given as is, or as the auto-sync page's view model that holds it) is the one
/// named by the parameter ("Playlists", "Albums", "Tracks", "Artists"): the auto-sync page shows that type's list.
/// </summary>
public class SyncControlVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var selected = value switch
        {
            SyncType syncType => syncType,
            AutoSyncPageViewModelBase page => page.SelectedSyncType,
            _ => (SyncType?)null
        };

        return selected != null && System.Enum.TryParse<SyncType>(parameter as string, true, out var shown) && selected == shown;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
