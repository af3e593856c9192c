using System.Collections.Generic;
using System.IO;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Caching.Context;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.Services.Settings.SettingsTabs;

/// <summary>
/// The cache of images and library data: whether the libraries are cached, and clearing both.
/// </summary>
public class CacheSettingsTab : SettingsTab
{
    public CacheSettingsTab()
    {
        AddOptions(SettingsOptionType.EnableCache);
        ClearCacheCommand = ReactiveCommand.CreateFromTask(ClearCacheAsync);
    }

    public ReactiveCommand<Unit, Unit> ClearCacheCommand { get; }

    /// <summary>
    /// Deletes the downloaded images and their list (Paths.ImageCache), and the libraries' cache database (040).
    /// </summary>
    private static async Task ClearCacheAsync()
    {
        await Task.Run(() =>
        {
            var images = new DirectoryInfo(Paths.ImageCacheDirectory);
            foreach (var image in images.Exists ? images.GetFiles() : [])
            {
                image.Delete();
            }

            DataReadWriter.Save(Paths.ImageCache, new Dictionary<string, string>(), true);
        });

        await using var cache = new CacheDbContext();
        await cache.Database.EnsureDeletedAsync();
    }
}
