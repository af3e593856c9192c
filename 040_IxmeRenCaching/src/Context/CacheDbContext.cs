/*
 * Builds the Entity Framework Core model for a SQLite cache of music services, accounts, tabs and
 * media items (playlists, albums, artists, tracks, genres), along with the connection rows that
 * link them. Each media family has a generic variant and a Plex variant stored in one table, told
 * apart by a string "Type" column whose values are "base" and "plex". OnModelCreating configures
 * each hierarchy first, then wires relationships through generic helpers. RelationInit links tab
 * connections to media items, and RelationsWithTrackInit links track connections to the items that
 * hold tracks. IndexInit and PlexIndexInit add per-service uniqueness rules, cascade deletes and
 * timestamps.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.Extensions.Logging;
using IxmeRen.Caching.Const;
using IxmeRen.Caching.Entities;
using IxmeRen.Caching.Entities.Abstract;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Connections.Base;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;
using IxmeRen.Caching.Entities.MediaItems.Default;
using IxmeRen.Caching.Entities.MediaItems.Plex;
using System.Linq.Expressions;

namespace IxmeRen.Caching.Context;

public class CacheDbContext : DbContext
{
    public DbSet<Service> Services { get; set; }
    public DbSet<Account> Accounts { get; set; }
    public DbSet<Tab> Tabs { get; set; }
    /// <summary>
    /// The base and concrete sets of a media family query the same table; the concrete sets are
    /// filtered by the Type discriminator.
    /// </summary>
    public DbSet<PlaylistBase> BasePlaylists { get; set; }
    public DbSet<Playlist> Playlists { get; set; }
    public DbSet<PlexPlaylist> PlexPlaylists { get; set; }
    public DbSet<AlbumBase> BaseAlbums { get; set; }
    public DbSet<Album> Albums { get; set; }
    public DbSet<PlexAlbum> PlexAlbums { get; set; }
    public DbSet<TrackBase> BaseTracks { get; set; }
    public DbSet<Track> Tracks { get; set; }
    public DbSet<PlexTrack> PlexTracks { get; set; }
    public DbSet<ArtistBase> BaseArtists { get; set; }
    public DbSet<Artist> Artists { get; set; }
    public DbSet<PlexArtist> PlexArtists { get; set; }
    public DbSet<Genre> Genres { get; set; }

    /// <summary>
    /// Each tab connection row points at one tab and, through optional foreign keys, at a media
    /// item. Track connection rows place tracks inside a playlist, album or artist.
    /// </summary>
    public DbSet<TabMediaItemConnection> TabMediaItemConnections { get; set; }
    public DbSet<TrackConnectionBase> BaseTrackConnections { get; set; }
    public DbSet<TrackConnection> TrackConnections { get; set; }
    public DbSet<PlexTrackConnection> PlexTrackConnections { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Pooling is off, so the database file is released when each connection closes instead of
        // staying held by a pool.
        optionsBuilder.UseSqlite($"Filename={Paths.CacheDbPath}; Pooling=False;");
        // Navigation properties load from the database on first access rather than needing
        // explicit Include calls.
        optionsBuilder.UseLazyLoadingProxies();
        // Together with Debug-level logging to the console, this writes SQL parameter values such
        // as titles and ids into the log.
        optionsBuilder.EnableSensitiveDataLogging(true);
        optionsBuilder.LogTo(Console.WriteLine, LogLevel.Debug);
    }

    // Each hierarchy is one table named in OnModelCreating (or after its DbSet); the [Table] names
    // on the subclasses would split them into tables of their own.
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        => configurationBuilder.Conventions.Remove(typeof(RelationalTableAttributeConvention));

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);


        // Deleting a service deletes its accounts; an account cannot exist without a service.
        builder.Entity<Service>()
            .HasMany(x => x.Accounts).WithOne(x => x.Service).IsRequired().HasForeignKey(x => x.ServiceId).OnDelete(DeleteBehavior.Cascade);

        builder.Entity<Service>()
            .HasIndex(x => x.Title).IsUnique();

        // Tab titles only need to be unique within one account.
        builder.Entity<Tab>()
            .HasIndex(x => new { x.Title, x.AccountId }).IsUnique();

        // Under SQLite, NULLs count as distinct in unique indexes, so top-level accounts
        // (ParentAccountId null) are not checked against each other here.
        builder.Entity<Account>()
            .HasIndex(x => new { x.InnerId, x.ServiceId, x.ParentAccountId }).IsUnique();

        // Accounts nest; deleting a parent account cascades to all of its inner accounts.
        builder.Entity<Account>()
            .HasMany(x => x.InnerAccounts).WithOne(x => x.ParentAccount)
            .HasForeignKey(x => x.ParentAccountId).IsRequired(false).OnDelete(DeleteBehavior.Cascade);

        builder.Entity<Account>()
            .HasMany(x => x.Tabs).WithOne(x => x.Account)
            .HasForeignKey(x => x.AccountId);

        // The tab has no collection of its connections, so the relationship is configured from the
        // connection side only.
        builder.Entity<TabMediaItemConnection>()
            .HasOne(x => x.Tab)
            .WithMany()
            .HasForeignKey(x => x.TabId);

        builder.Entity<TrackConnectionBase>().ToTable("TrackConnections");

        builder.Entity<TrackConnectionBase>()
            .HasDiscriminator<string>("Type")
            .HasValue<TrackConnection>("base")
            .HasValue<PlexTrackConnection>("plex");

        // Rows inserted without a Type value become "plex" at the database level.
        builder.Entity<TrackConnectionBase>().Property("Type").HasDefaultValue("plex");

        // Naming the column explicitly makes the same-named properties of both subclasses share
        // one column in the TrackConnections table.
        builder.Entity<TrackConnection>().Property(x => x.PlaylistId).HasColumnName("PlaylistId");
        builder.Entity<PlexTrackConnection>().Property(x => x.PlaylistId).HasColumnName("PlaylistId");

        builder.Entity<TrackConnection>().Property(x => x.AlbumId).HasColumnName("AlbumId");
        builder.Entity<PlexTrackConnection>().Property(x => x.AlbumId).HasColumnName("AlbumId");

        builder.Entity<TrackConnection>().Property(x => x.ArtistId).HasColumnName("ArtistId");
        builder.Entity<PlexTrackConnection>().Property(x => x.ArtistId).HasColumnName("ArtistId");


        builder.Entity<PlaylistBase>().ToTable("Playlists");
        // Ownership is stored as its enum name text rather than a number.
        builder.Entity<PlaylistBase>().Property(x => x.Ownership)
            .HasConversion<string>();
        builder.Entity<PlaylistBase>()
            .HasDiscriminator<string>("Type")
            .HasValue<Playlist>("base")
            .HasValue<PlexPlaylist>("plex");

        builder.Entity<AlbumBase>().ToTable("Albums");
        builder.Entity<AlbumBase>()
            .HasDiscriminator<string>("Type")
            .HasValue<Album>("base")
            .HasValue<PlexAlbum>("plex");

        builder.Entity<ArtistBase>().ToTable("Artists");
        builder.Entity<ArtistBase>()
            .HasDiscriminator<string>("Type")
            .HasValue<Artist>("base")
            .HasValue<PlexArtist>("plex");

        builder.Entity<TrackBase>()
            .HasDiscriminator<string>("Type")
            .HasValue<Track>("base")
            .HasValue<PlexTrack>("plex");
        builder.Entity<TrackBase>().ToTable("Tracks");

        // Genre has no Plex variant but still gets a discriminator, so its rows carry Type "base"
        // and match the filtered index in IndexInit.
        builder.Entity<Genre>()
            .HasDiscriminator<string>("Type")
            .HasValue<Genre>("base");


        // The cast binds the tab connection's navigation to the concrete type, giving each
        // concrete type its own optional relationship and inverse TabConnections collection.
        RelationInit<Playlist>(x => (Playlist)x.Playlist, x => x.PlaylistId, ref builder);
        RelationInit<PlexPlaylist>(x => (PlexPlaylist)x.Playlist, x => x.PlaylistId, ref builder);

        RelationInit<Album>(x => (Album)x.Album, x => x.AlbumId, ref builder);
        RelationInit<PlexAlbum>(x => (PlexAlbum)x.Album, x => x.AlbumId, ref builder);

        RelationInit<Artist>(x => (Artist)x.Artist, x => x.ArtistId, ref builder);
        RelationInit<PlexArtist>(x => (PlexArtist)x.Artist, x => x.ArtistId, ref builder);

        RelationInit<Track>(x => (Track)x.Track, x => x.TrackId, ref builder);
        RelationInit<PlexTrack>(x => (PlexTrack)x.Track, x => x.TrackId, ref builder);

        RelationInit<Genre>(x => (Genre)x.Genre, x => x.GenreId, ref builder);

        // The position Index is part of the key, so the same item can appear in a tab more than
        // once at different positions.
        builder.Entity<TabMediaItemConnection>()
            .HasIndex(x => new { x.PlaylistId, x.AlbumId, x.ArtistId, x.TrackId, x.GenreId, x.TabId, x.Index })
            .IsUnique();

        //Track connections

        builder.Entity<TrackConnection>()
            .HasOne(x => x.Track).WithMany(x => x.TrackConnections).HasForeignKey(x => x.TrackId);
        builder.Entity<PlexTrackConnection>()
            .HasOne(x => x.Track).WithMany(x => x.TrackConnections).HasForeignKey(x => x.TrackId);

        RelationsWithTrackInit<Playlist, Track, TrackConnection>(x => (Playlist)x.Playlist, x => x.PlaylistId, ref builder);
        RelationsWithTrackInit<Album, Track, TrackConnection>(x => (Album)x.Album, x => x.AlbumId, ref builder);
        RelationsWithTrackInit<Artist, Track, TrackConnection>(x => (Artist)x.Artist, x => x.ArtistId, ref builder);

        // No cast is needed because this connection's Playlist navigation is already typed
        // PlexPlaylist.
        RelationsWithTrackInit<PlexPlaylist, PlexTrack, PlexTrackConnection>(x => x.Playlist, x => x.PlaylistId, ref builder);
        RelationsWithTrackInit<PlexAlbum, PlexTrack, PlexTrackConnection>(x => (PlexAlbum)x.Album, x => x.AlbumId, ref builder);
        RelationsWithTrackInit<PlexArtist, PlexTrack, PlexTrackConnection>(x => (PlexArtist)x.Artist, x => x.ArtistId, ref builder);

        // Combining all parent keys, the track and Index lets a track repeat within one parent
        // only at distinct positions.
        builder.Entity<TrackConnection>().HasIndex(x => new { x.PlaylistId, x.AlbumId, x.ArtistId, x.TrackId, x.Index }).IsUnique();
        builder.Entity<PlexTrackConnection>().HasIndex(x => new { x.PlaylistId, x.AlbumId, x.ArtistId, x.TrackId, x.Index }).IsUnique();

        IndexInit<Playlist>(ref builder);
        IndexInit<Album>(ref builder);
        IndexInit<Artist>(ref builder);
        IndexInit<Track>(ref builder);
        IndexInit<Genre>(ref builder);

        PlexIndexInit<PlexPlaylist>(ref builder);
        PlexIndexInit<PlexAlbum>(ref builder);
        PlexIndexInit<PlexArtist>(ref builder);
        PlexIndexInit<PlexTrack>(ref builder);
    }

    /// <summary>
    /// The generic constraints tie the item, its track type and its connection type together, so a
    /// Plex playlist can only be linked through Plex track connections.
    /// </summary>
    private static void RelationsWithTrackInit<T, TTrack, TConnection>(
        Expression<Func<TConnection, T>> navigationExpression,
        Expression<Func<TConnection, object>> foreignKeyExpression, 
        ref ModelBuilder builder)
        where T : class, IMediaItemWithTracks<TTrack, TConnection>
        where TTrack : TrackBase
        where TConnection : class, ITrackConnection<TTrack>
    {
        RelationInit(navigationExpression, x => x.TrackConnections, foreignKeyExpression, ref builder);
    }

    private static void RelationInit<T>(
        Expression<Func<TabMediaItemConnection, T>> navigationExpression,
        Expression<Func<TabMediaItemConnection, object>> foreignKeyExpression, ref ModelBuilder builder) where T : MediaItemBase
    {
        RelationInit(navigationExpression, x => x.TabConnections, foreignKeyExpression, ref builder);
    }

    /// <summary>
    /// Shared helper that creates an optional one-to-many relationship from a connection to an
    /// entity, given the navigations on both sides and the foreign key.
    /// </summary>
    private static void RelationInit<TConnection, TEntity>(
        Expression<Func<TConnection, TEntity>> leftNavigationExpression,
        Expression<Func<TEntity, IEnumerable<TConnection>>> rightNavigationExpression,
        Expression<Func<TConnection, object>> foreignKeyExpression, ref ModelBuilder builder)
        where TConnection : class
        where TEntity : class
    {
        builder.Entity<TConnection>()
            .HasOne(leftNavigationExpression)
            .WithMany(rightNavigationExpression)
            .HasForeignKey(foreignKeyExpression)
            .IsRequired(false);
    }

    /// <summary>
    /// Plex items are unique per (InnerId, ServiceId, ClientId). For example, two Plex tracks with
    /// InnerId 5 and ServiceId 1 can coexist if their ClientId values differ.
    /// </summary>
    private static void PlexIndexInit<TPlexItem>(ref ModelBuilder builder) where TPlexItem : MediaItemBase, IPlexMediaItem
    {
        builder.Entity<TPlexItem>()
            .HasIndex(x => new
            {
                x.InnerId,
                x.ServiceId,
                x.ClientId
            })
            .IsUnique();
    }

    private static void IndexInit<T>(ref ModelBuilder builder) where T : MediaItemBase
    {
        // The filter leaves Plex rows out of this index, since they share the table; they are
        // covered by PlexIndexInit instead. Two base rows with InnerId 5 and ServiceId 1 are
        // rejected.
        builder.Entity<T>()
            .HasIndex(x => new
            {
                x.InnerId,
                x.ServiceId
            })
            .IsUnique().HasFilter("[Type] != 'plex'");

        // Every media item must belong to a service, and deleting the service deletes the item.
        builder.Entity<T>().HasOne(x => x.Service)
            .WithMany().HasForeignKey(x => (object)x.ServiceId).IsRequired().OnDelete(DeleteBehavior.Cascade);


        // When UpdatedAt is left at its CLR default, EF omits it on insert and SQLite fills in the
        // current UTC time as text.
        builder.Entity<T>().Property(x => x.UpdatedAt).HasDefaultValueSql("datetime('now')");
    }
}
