using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A section's library as its tabs hold it: the items of its tabs of media items (playlists, albums, artists)
/// and the tracks of those items and of its tabs of tracks. The statistics read the tabs not read yet first;
/// the quiz, the explore page and the search take what is read.
/// </summary>
public sealed class StatsLibrary
{
    public List<IxmeRenPlayList> Playlists { get; } = new();
    public List<IxmeRenAlbum> Albums { get; } = new();
    public List<IxmeRenArtist> Artists { get; } = new();

    /// <summary>
    /// Every track of the library, in its items and in its tabs of tracks (a track in two playlists is here twice).
    /// </summary>
    public List<IxmeRenTrack> Tracks { get; } = new();

    /// <summary>
    /// The items whose tracks the library holds: its playlists, albums and artists, and a tab of tracks as one item.
    /// </summary>
    public List<IxmeRenWithTracksBase> Items { get; } = new();

    /// <summary>
    /// The errors of the tabs that could not be read.
    /// </summary>
    public List<string> Errors { get; } = new();

    public static async Task<StatsLibrary> ReadAsync(SectionViewModelBase section, bool readTabs)
    {
        var library = new StatsLibrary();
        foreach (var tab in section.Tabs.OfType<TabWithTracksViewModelBase>().ToList())
        {
            if (!tab.IsLoaded)
            {
                if (!readTabs)
                {
                    continue;
                }

                tab.IsLoading = true;
                try
                {
                    await tab.LoadAsync();
                    tab.IsLoaded = true;
                }
                catch (Exception exception)
                {
                    tab.EmptyText = exception.Message;
                    library.Errors.Add(exception.Message);
                    continue;
                }
                finally
                {
                    tab.IsLoading = false;
                }
            }

            library.Add(tab);
        }

        return library;
    }

    private void Add(TabWithTracksViewModelBase tab)
    {
        if (tab.MediaItems.Count == 0)
        {
            if (tab.Tracks.Count > 0)
            {
                Items.Add(tab.SelectedPlaylist ?? tab.Tracks.ToIxmeRenPlaylist(tab.Title));
                Tracks.AddRange(tab.Tracks);
            }

            return;
        }

        foreach (var item in tab.MediaItems)
        {
            switch (item)
            {
                case IxmeRenPlayList playlist:
                    Playlists.Add(playlist);
                    break;
                case IxmeRenAlbum album:
                    Albums.Add(album);
                    break;
                case IxmeRenArtist artist:
                    Artists.Add(artist);
                    break;
            }

            if (item is IxmeRenWithTracksBase withTracks)
            {
                Items.Add(withTracks);
                Tracks.AddRange(withTracks.AllTracks);
            }
        }
    }
}
