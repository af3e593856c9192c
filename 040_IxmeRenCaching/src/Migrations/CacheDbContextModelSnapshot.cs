// The model the migrations have brought the cache database to (written by dotnet-ef).
using System;
using IxmeRen.Caching.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace IxmeRen.Caching.Migrations
{
    [DbContext(typeof(CacheDbContext))]
    partial class CacheDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// When a new migration is added, EF Core compares this model with the one the entity
        /// classes configure, and the differences become that migration. The database itself
        /// changes only when migrations are applied, not through this method.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Lazy-loading proxies are on and change-tracking proxies are off. Navigations
            // therefore load on first access through proxies, which requires them to be virtual,
            // as Service.Accounts is.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.15")
                .HasAnnotation("Proxies:ChangeTracking", false)
                .HasAnnotation("Proxies:CheckEquality", false)
                .HasAnnotation("Proxies:LazyLoading", true);

            // Accounts nest. ParentAccountId is nullable, so a row without it is a top-level
            // account of its service, and a row with it is an inner account of that parent.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Account", b =>
                {
                    // Every entity's key is an integer that the database assigns on insert, and EF
                    // reads it back when saving.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<int?>("ParentAccountId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Single-column indexes on the two foreign keys serve lookups of an account's
                    // inner accounts and of a service's accounts.
                    b.HasIndex("ParentAccountId");

                    b.HasIndex("ServiceId");

                    // An account may appear once per InnerId, service and parent. SQLite counts
                    // NULLs as distinct in unique indexes, so this rule does not hold top-level
                    // accounts (ParentAccountId null) that share InnerId and ServiceId, nor rows
                    // whose InnerId is null.
                    b.HasIndex("InnerId", "ServiceId", "ParentAccountId")
                        .IsUnique();

                    b.ToTable("Accounts");
                });

            // Both kinds of track connection live in TrackConnections, one row each, told apart by
            // Type: "base" rows are TrackConnection and "plex" rows are PlexTrackConnection (table
            // per hierarchy).
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.Base.TrackConnectionBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    // Index belongs to the unique indexes of both subtypes. One track can
                    // therefore take several positions under the same owner, but not the same
                    // position twice when none of the indexed columns is null.
                    b.Property<int>("Index")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TrackId")
                        .HasColumnType("INTEGER");

                    // Discriminator of the hierarchy, up to 21 characters. EF writes the type on
                    // every insert it makes, so the "plex" default only fills rows written without
                    // a Type, and those are then read back as PlexTrackConnection.
                    b.Property<string>("Type")
                        .IsRequired()
                        .ValueGeneratedOnAdd()
                        .HasMaxLength(21)
                        .HasColumnType("TEXT")
                        .HasDefaultValue("plex");

                    b.HasKey("Id");

                    // The null second argument is the schema, and none is given.
                    b.ToTable("TrackConnections", (string)null);

                    // Rows with Type "TrackConnectionBase" map to the base type itself.
                    b.HasDiscriminator<string>("Type").HasValue("TrackConnectionBase");

                    b.UseTphMappingStrategy();
                });

            // Puts media items into a tab. TabId is required and each of the five item keys is
            // nullable, so a row names its tab, its Index and whichever items it points at.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.TabMediaItemConnection", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int?>("AlbumId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ArtistId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("GenreId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Index")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("PlaylistId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("TabId")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("TrackId")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    // Each foreign key gets a plain index for joins from the item side. PlaylistId
                    // has none of its own because it leads the composite index below, which also
                    // serves lookups by PlaylistId alone.
                    b.HasIndex("AlbumId");

                    b.HasIndex("ArtistId");

                    b.HasIndex("GenreId");

                    b.HasIndex("TabId");

                    b.HasIndex("TrackId");

                    // Unique over all seven columns, but SQLite treats NULLs as distinct here. A
                    // row that leaves any item key null never equals another row, so the index
                    // only rejects rows that match in every column with none of them null.
                    b.HasIndex("PlaylistId", "AlbumId", "ArtistId", "TrackId", "GenreId", "TabId", "Index")
                        .IsUnique();

                    b.ToTable("TabMediaItemConnections");
                });

            // Albums of both kinds (Album with Type "base", PlexAlbum with "plex") share the
            // Albums table. The columns below are the ones both kinds have.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Artist")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageLink")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ReleaseDate")
                        .HasColumnType("TEXT");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    // Discriminator, NOT NULL and up to 13 characters. Unlike TrackConnections it
                    // has no default, so every row has to be written with its type.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(13)
                        .HasColumnType("TEXT");

                    // When EF inserts a row whose UpdatedAt holds DateTime's default, it leaves
                    // the column out and SQLite fills it with datetime('now'), the current UTC
                    // time as text. Nothing in the model refreshes the value on update.
                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // Index on the required link to the service, used when a service's items are
                    // looked up or deleted.
                    b.HasIndex("ServiceId");

                    b.ToTable("Albums", (string)null);

                    b.HasDiscriminator<string>("Type").HasValue("AlbumBase");

                    b.UseTphMappingStrategy();
                });

            // Artists share one table for both kinds, as albums do. FansCount may be null, and
            // Genres is a single text column.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<int?>("FansCount")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Genres")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageLink")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(13)
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("ServiceId");

                    b.ToTable("Artists", (string)null);

                    b.HasDiscriminator<string>("Type").HasValue("ArtistBase");

                    b.UseTphMappingStrategy();
                });

            // Playlists of both kinds share the Playlists table, told apart by Type.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageLink")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    // NOT NULL because the enum property can never hold null.
                    b.Property<string>("Ownership")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(13)
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("ServiceId");

                    b.ToTable("Playlists", (string)null);

                    b.HasDiscriminator<string>("Type").HasValue("PlaylistBase");

                    b.UseTphMappingStrategy();
                });

            // Tracks of both kinds share the Tracks table, and unlike the other media items they
            // also carry Album and Artist as text.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Album")
                        .HasColumnType("TEXT");

                    b.Property<string>("Artist")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageLink")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(13)
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("ServiceId");

                    b.ToTable("Tracks", (string)null);

                    b.HasDiscriminator<string>("Type").HasValue("TrackBase");

                    b.UseTphMappingStrategy();
                });

            // Genres have no base class and no UseTphMappingStrategy. Genre is the root itself,
            // its discriminator holds at most 5 characters with the value "base", and Score may be
            // null.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Genre", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageLink")
                        .HasColumnType("TEXT");

                    b.Property<string>("InnerId")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Score")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ServiceId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasMaxLength(5)
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedAt")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("TEXT")
                        .HasDefaultValueSql("datetime('now')");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("ServiceId");

                    // Unique per InnerId and service, with rows typed "plex" left out by the SQL
                    // filter. Rows with a NULL InnerId never collide either.
                    b.HasIndex("InnerId", "ServiceId")
                        .IsUnique()
                        .HasFilter("[Type] != 'plex'");

                    b.ToTable("Genres");

                    b.HasDiscriminator<string>("Type").HasValue("base");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.Service", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    // A lookup of a service by title finds at most one row. SQLite still lets
                    // several rows with a NULL Title exist side by side.
                    b.HasIndex("Title")
                        .IsUnique();

                    b.ToTable("Services");
                });

            // A tab belongs to exactly one account through the required AccountId.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Tab", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<int>("AccountId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Title")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("AccountId");

                    // Tab titles are unique within an account. Two accounts may each have a tab
                    // with the same title, but one account may not, unless the title is NULL.
                    b.HasIndex("Title", "AccountId")
                        .IsUnique();

                    b.ToTable("Tabs");
                });

            // A PlexTrackConnection row lives in TrackConnections with Type "plex", the value that
            // column also defaults to.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.PlexTrackConnection", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.Connections.Base.TrackConnectionBase");

                    // HasColumnName maps AlbumId, ArtistId and PlaylistId onto the same columns as
                    // TrackConnection's properties of the same names, so both subtypes fill one
                    // set of columns. Which table a key points at depends on the row's Type, as
                    // the relationships further down show.
                    b.Property<int?>("AlbumId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("AlbumId");

                    b.Property<int?>("ArtistId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ArtistId");

                    b.Property<int?>("PlaylistId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("PlaylistId");

                    // Only this subtype has PlaylistMemberId, so "base" rows leave the column
                    // null.
                    b.Property<string>("PlaylistMemberId")
                        .HasColumnType("TEXT");

                    b.HasIndex("AlbumId");

                    b.HasIndex("ArtistId");

                    b.HasIndex("TrackId");

                    // The index has no filter, so it spans every row of TrackConnections whatever
                    // its Type, and the NULL rule of the tab connections' index applies here too.
                    b.HasIndex("PlaylistId", "AlbumId", "ArtistId", "TrackId", "Index")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("plex");
                });

            // Plain track connections, stored with Type "base" and without PlaylistMemberId.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.TrackConnection", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.Connections.Base.TrackConnectionBase");

                    // These three properties share their columns with PlexTrackConnection's
                    // properties of the same names.
                    b.Property<int?>("AlbumId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("AlbumId");

                    b.Property<int?>("ArtistId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("ArtistId");

                    b.Property<int?>("PlaylistId")
                        .ValueGeneratedOnUpdateSometimes()
                        .HasColumnType("INTEGER")
                        .HasColumnName("PlaylistId");

                    b.HasIndex("AlbumId");

                    b.HasIndex("ArtistId");

                    b.HasIndex("TrackId");

                    b.HasIndex("PlaylistId", "AlbumId", "ArtistId", "TrackId", "Index")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("base");
                });

            // Non-plex albums are unique per InnerId and service. The filter keeps plex rows out,
            // because those are unique per client instead (PlexAlbum below).
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Album", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase");

                    b.HasIndex("InnerId", "ServiceId")
                        .IsUnique()
                        .HasFilter("[Type] != 'plex'");

                    b.HasDiscriminator().HasValue("base");
                });

            // PlexAlbum adds ClientId and RatingKey. Its unique index adds ClientId, so one inner
            // id can be stored once per client of the same service, and rows with a NULL ClientId
            // may repeat.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexAlbum", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase");

                    b.Property<string>("ClientId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RatingKey")
                        .HasColumnType("TEXT");

                    b.HasIndex("InnerId", "ServiceId", "ClientId")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("plex");
                });

            // Plain artists follow the same filtered uniqueness as plain albums.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Artist", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase");

                    b.HasIndex("InnerId", "ServiceId")
                        .IsUnique()
                        .HasFilter("[Type] != 'plex'");

                    b.HasDiscriminator().HasValue("base");
                });

            // Plex artists are unique per InnerId, service and ClientId, as Plex albums are.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexArtist", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase");

                    b.Property<string>("ClientId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RatingKey")
                        .HasColumnType("TEXT");

                    b.HasIndex("InnerId", "ServiceId", "ClientId")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("plex");
                });

            // Plain playlists follow the same filtered uniqueness as plain albums.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Playlist", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase");

                    b.HasIndex("InnerId", "ServiceId")
                        .IsUnique()
                        .HasFilter("[Type] != 'plex'");

                    b.HasDiscriminator().HasValue("base");
                });

            // Plex playlists add ClientId and RatingKey and are unique per client, as Plex albums
            // are.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexPlaylist", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase");

                    b.Property<string>("ClientId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RatingKey")
                        .HasColumnType("TEXT");

                    b.HasIndex("InnerId", "ServiceId", "ClientId")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("plex");
                });

            // Plain tracks follow the same filtered uniqueness as plain albums.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Track", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase");

                    b.HasIndex("InnerId", "ServiceId")
                        .IsUnique()
                        .HasFilter("[Type] != 'plex'");

                    b.HasDiscriminator().HasValue("base");
                });

            // Plex tracks add ClientId and RatingKey and are unique per client, as Plex albums
            // are.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexTrack", b =>
                {
                    b.HasBaseType("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase");

                    b.Property<string>("ClientId")
                        .HasColumnType("TEXT");

                    b.Property<string>("RatingKey")
                        .HasColumnType("TEXT");

                    b.HasIndex("InnerId", "ServiceId", "ClientId")
                        .IsUnique();

                    b.HasDiscriminator().HasValue("plex");
                });

            // Deleting an account deletes its inner accounts in turn through the cascade on
            // ParentAccountId. Each of those accounts also loses its tabs through the cascade on
            // Tab.AccountId further down.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Account", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Account", "ParentAccount")
                        .WithMany("InnerAccounts")
                        .HasForeignKey("ParentAccountId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // ServiceId is required, so an account cannot be saved without its service.
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany("Accounts")
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("ParentAccount");

                    b.Navigation("Service");
                });

            // The item relationships have no OnDelete, so EF's default for optional relationships
            // applies. The database neither cascades nor nulls the key, and EF sets the key to
            // null only on connections it has loaded. If SQLite enforces foreign keys, it rejects
            // deleting an item that unloaded connections still point at.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.TabMediaItemConnection", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase", "Album")
                        .WithMany("TabConnections")
                        .HasForeignKey("AlbumId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase", "Artist")
                        .WithMany("TabConnections")
                        .HasForeignKey("ArtistId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Default.Genre", "Genre")
                        .WithMany("TabConnections")
                        .HasForeignKey("GenreId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase", "Playlist")
                        .WithMany("TabConnections")
                        .HasForeignKey("PlaylistId");

                    // Tab is the one required link, and deleting a tab deletes its connections.
                    // WithMany() without a name means Tab has no collection of them.
                    b.HasOne("IxmeRen.Caching.Entities.Tab", "Tab")
                        .WithMany()
                        .HasForeignKey("TabId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase", "Track")
                        .WithMany("TabConnections")
                        .HasForeignKey("TrackId");

                    b.Navigation("Album");

                    b.Navigation("Artist");

                    b.Navigation("Genre");

                    b.Navigation("Playlist");

                    b.Navigation("Tab");

                    b.Navigation("Track");
                });

            // Every media item must have a service, and deleting a service deletes its albums; the
            // blocks below do the same for artists, playlists, tracks and genres. WithMany()
            // leaves Service without collections for these, so Accounts is the only collection a
            // service has.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany()
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Service");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany()
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Service");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany()
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Service");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany()
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Service");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Genre", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Service", "Service")
                        .WithMany()
                        .HasForeignKey("ServiceId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Service");
                });

            // Deleting an account deletes its tabs, and each tab deletion deletes that tab's
            // connections.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Tab", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.Account", "Account")
                        .WithMany("Tabs")
                        .HasForeignKey("AccountId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Account");
                });

            // Plex connections point only at Plex items. Track is required with cascade, so
            // deleting a PlexTrack deletes its connections. The album, artist and playlist links
            // are optional with EF's default and follow the same rule as the tab connections' item
            // links.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.PlexTrackConnection", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Plex.PlexAlbum", "Album")
                        .WithMany("TrackConnections")
                        .HasForeignKey("AlbumId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Plex.PlexArtist", "Artist")
                        .WithMany("TrackConnections")
                        .HasForeignKey("ArtistId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Plex.PlexPlaylist", "Playlist")
                        .WithMany("TrackConnections")
                        .HasForeignKey("PlaylistId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Plex.PlexTrack", "Track")
                        .WithMany("TrackConnections")
                        .HasForeignKey("TrackId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Album");

                    b.Navigation("Artist");

                    b.Navigation("Playlist");

                    b.Navigation("Track");
                });

            // Plain connections have the same shape and point only at the "base" items: Album,
            // Artist, Playlist and Track.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Connections.TrackConnection", b =>
                {
                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Default.Album", "Album")
                        .WithMany("TrackConnections")
                        .HasForeignKey("AlbumId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Default.Artist", "Artist")
                        .WithMany("TrackConnections")
                        .HasForeignKey("ArtistId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Default.Playlist", "Playlist")
                        .WithMany("TrackConnections")
                        .HasForeignKey("PlaylistId");

                    b.HasOne("IxmeRen.Caching.Entities.MediaItems.Default.Track", "Track")
                        .WithMany("TrackConnections")
                        .HasForeignKey("TrackId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Album");

                    b.Navigation("Artist");

                    b.Navigation("Playlist");

                    b.Navigation("Track");
                });

            // The remaining blocks only name collection navigations, the other side of the
            // relationships above, here an account's InnerAccounts and Tabs.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Account", b =>
                {
                    b.Navigation("InnerAccounts");

                    b.Navigation("Tabs");
                });

            // TabConnections holds the TabMediaItemConnection rows whose AlbumId is this album.
            // The artist, playlist, track and genre blocks below do the same for their own keys.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.AlbumBase", b =>
                {
                    b.Navigation("TabConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.ArtistBase", b =>
                {
                    b.Navigation("TabConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.PlaylistBase", b =>
                {
                    b.Navigation("TabConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Base.TrackBase", b =>
                {
                    b.Navigation("TabConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Genre", b =>
                {
                    b.Navigation("TabConnections");
                });

            // Accounts is the only collection on Service, because its other relationships were
            // declared with WithMany() alone.
            modelBuilder.Entity("IxmeRen.Caching.Entities.Service", b =>
                {
                    b.Navigation("Accounts");
                });

            // A plain Album's TrackConnections are TrackConnection rows and a PlexAlbum's are
            // PlexTrackConnection rows, as the relationships above set. The same pairing holds for
            // artists, playlists and tracks.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Album", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexAlbum", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Artist", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexArtist", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Playlist", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexPlaylist", b =>
                {
                    b.Navigation("TrackConnections");
                });

            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Default.Track", b =>
                {
                    b.Navigation("TrackConnections");
                });

            // A PlexTrack's TrackConnections are the PlexTrackConnection rows whose TrackId is its
            // id, and they are deleted with it.
            modelBuilder.Entity("IxmeRen.Caching.Entities.MediaItems.Plex.PlexTrack", b =>
                {
                    b.Navigation("TrackConnections");
                });
#pragma warning restore 612, 618
        }
    }
}
