/*
 * Wraps one cache database context in a unit of work. The constructor creates the context and
 * brings its schema up to date. Each repository property builds a generic repository over that
 * same context on first read. SaveAsync commits whatever all of those repositories have tracked as
 * one save. Dispose, or the finalizer when Dispose is never called, releases the context and only
 * the repositories already created.
 */
using Microsoft.EntityFrameworkCore;
using IxmeRen.Caching.Context;
using IxmeRen.Caching.Entities;
using IxmeRen.Caching.Entities.MediaItems.Base;
using IxmeRen.Caching.Entities.MediaItems.Default;
using IxmeRen.Caching.Entities.MediaItems.Plex;
using IxmeRen.Db.Interfaces;
using IxmeRen.Db.Repositories;

namespace IxmeRen.Caching.UnitOfWork;

public sealed class CacheUnitOfWork : IUnitOfWork
{
    /// <summary>
    /// The only constructor always assigns this, so the null! initializer never remains.
    /// </summary>
    private readonly CacheDbContext _context = null!;

    /// <summary>
    /// Makes a second Dispose call return without disposing anything again.
    /// </summary>
    private bool _isDisposed;

    /// <summary>
    /// Each repository field stays null until its property is first read.
    /// </summary>
    private IRepository<Service, int>? _servicesRepository;
    private IRepository<Account, int>? _accountsRepository;
    private IRepository<Tab, int>? _tabsRepository;

    private IRepository<Playlist, int>? _playlistsRepository;
    private IRepository<PlexPlaylist, int>? _plexPlaylistsRepository;

    private IRepository<Album, int>? _albumsRepository;
    private IRepository<PlexAlbum, int>? _plexAlbumsRepository;

    private IRepository<Artist, int>? _artistsRepository;
    private IRepository<PlexArtist, int>? _plexArtistsRepository;

    private IRepository<Track, int>? _tracksRepository;
    private IRepository<PlexTrack, int>? _plexTracksRepository;

    private IRepository<Genre, int>? _genresRepository;

    /// <summary>
    /// Runs only when Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~CacheUnitOfWork()
    {
        DisposeInner();
    }

    /// <summary>
    /// The ??= builds the repository on first access and returns that same instance afterwards.
    /// </summary>
    public IRepository<Service, int> ServicesRepository => _servicesRepository ??= new Repository<Service, int>(_context);
    public IRepository<Account, int> AccountsRepository => _accountsRepository ??= new Repository<Account, int>(_context);
    public IRepository<Tab, int> TabsRepository => _tabsRepository ??= new Repository<Tab, int>(_context);

    public IRepository<Playlist, int> PlaylistsRepository => _playlistsRepository ??= new Repository<Playlist, int>(_context);
    public IRepository<PlexPlaylist, int> PlexPlaylistsRepository => _plexPlaylistsRepository ??= new Repository<PlexPlaylist, int>(_context);

    public IRepository<Album, int> AlbumsRepository => _albumsRepository ??= new Repository<Album, int>(_context);
    public IRepository<PlexAlbum, int> PlexAlbumsRepository => _plexAlbumsRepository ??= new Repository<PlexAlbum, int>(_context);

    public IRepository<Artist, int> ArtistsRepository => _artistsRepository ??= new Repository<Artist, int>(_context);
    public IRepository<PlexArtist, int> PlexArtistsRepository => _plexArtistsRepository ??= new Repository<PlexArtist, int>(_context);

    public IRepository<Track, int> TracksRepository => _tracksRepository ??= new Repository<Track, int>(_context);
    public IRepository<PlexTrack, int> PlexTracksRepository => _plexTracksRepository ??= new Repository<PlexTrack, int>(_context);

    public IRepository<Genre, int> GenresRepository => _genresRepository ??= new Repository<Genre, int>(_context);

    public CacheUnitOfWork()
    {
        _context = new CacheDbContext();
        // Applies pending migrations synchronously before any repository exists, so a migration
        // failure throws from the constructor.
        _context.Database.Migrate();
    }

    public void Dispose()
    {
        if (_isDisposed)
            return;
        
        DisposeInner();
        // Called after cleanup so the finalizer cannot repeat DisposeInner.
        GC.SuppressFinalize(this);
        _isDisposed = true;
    }

    public Task SaveAsync()
    {
        // The Task<int> from SaveChangesAsync is returned as a plain Task, so callers never see
        // the count of written entries.
        return _context.SaveChangesAsync();
    }

    private void DisposeInner()
    {
        // Disposes the shared context first, then only the repositories that were created.
        _context.Dispose();
        _servicesRepository?.Dispose();
        _accountsRepository?.Dispose();
        _tabsRepository?.Dispose();
        _playlistsRepository?.Dispose();
        _plexPlaylistsRepository?.Dispose();
        _albumsRepository?.Dispose();
        _plexAlbumsRepository?.Dispose();
        _artistsRepository?.Dispose();
        _plexArtistsRepository?.Dispose();
        _tracksRepository?.Dispose();
        _plexTracksRepository?.Dispose();
        _genresRepository?.Dispose();
    }
}
