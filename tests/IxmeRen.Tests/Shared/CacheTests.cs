/*
 * Checks that the cache database file is created on first use and that a second CacheUnitOfWork
 * reads back what the first one saved: a playlist with its service and track connections, and
 * default and Plex tracks kept apart by kind. The file's path is taken relative to the working
 * directory, so the test moves the process's current directory to a temp folder and restores it in
 * finally. The collection definition turns off parallel runs so that no other test runs while the
 * directory is changed.
 */
using IxmeRen.Caching.Const;
using IxmeRen.Caching.Entities;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.MediaItems.Default;
using IxmeRen.Caching.Entities.MediaItems.Plex;
using IxmeRen.Caching.UnitOfWork;
using Xunit;

namespace IxmeRen.Tests.Shared;

/// <summary>
/// The cache file lies at Paths.CacheDbPath under the working directory, which these tests move
/// to a temporary folder; so they run alone.
/// </summary>
[CollectionDefinition(nameof(CacheTests), DisableParallelization = true)]
public class CacheTestsCollection
{
}

/// <summary>
/// Membership in this collection is what applies the no-parallelization setting to this class.
/// </summary>
[Collection(nameof(CacheTests))]
public class CacheTests
{
    [Fact]
    public async Task CacheDatabaseIsCreatedAndReadBackThroughItsUnitOfWork()
    {
        var previous = Directory.GetCurrentDirectory();
        var folder = Directory.CreateTempSubdirectory("ixmeren-cache").FullName;
        Directory.SetCurrentDirectory(folder);
        try
        {
            // The writing unit of work is disposed before the reading one is created, so the reads
            // below go through a fresh unit of work opened on the same file.
            using (var unitOfWork = new CacheUnitOfWork())
            {
                var service = new Service { Title = "Spotify" };
                var track = new Track { InnerId = "t1", Title = "Bohemian Rhapsody", Artist = "Queen", Service = service };
                var playlist = new Playlist { InnerId = "p1", Title = "Rock", Url = "u", Service = service };
                // The track is never inserted on its own; it is saved through the playlist's
                // connection, with Index 0 placing it first.
                playlist.TrackConnections.Add(new TrackConnection { Track = track, Index = 0 });
                await unitOfWork.PlaylistsRepository.Insert(playlist);
                // This Plex track shares InnerId "t1" with the default track, yet each is read
                // back separately by its own repository.
                await unitOfWork.PlexTracksRepository.Insert(new PlexTrack { InnerId = "t1", Title = "Plex song", Service = service, ClientId = "c" });
                await unitOfWork.SaveAsync();
            }

            Assert.True(File.Exists(Path.Combine(folder, Paths.CacheDbPath)));

            using (var unitOfWork = new CacheUnitOfWork())
            {
                var playlist = Assert.Single(await unitOfWork.PlaylistsRepository.GetAllAsync());
                Assert.Equal("Spotify", playlist.Service.Title);
                var connection = Assert.Single(playlist.TrackConnections);
                Assert.Equal("Bohemian Rhapsody", connection.Track.Title);

                // Default and Plex tracks share one table; each repository reads its own kind.
                Assert.Equal("Bohemian Rhapsody", Assert.Single(await unitOfWork.TracksRepository.GetAllAsync()).Title);
                Assert.Equal("Plex song", Assert.Single(await unitOfWork.PlexTracksRepository.GetAllAsync()).Title);
            }
        }
        finally
        {
            // Restored in finally so that a failing assertion doesn't leave later tests running in
            // the temp folder.
            Directory.SetCurrentDirectory(previous);
        }
    }
}
