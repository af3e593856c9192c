/*
 * Creates, and on rollback removes, the initial SQLite schema of a media cache: a Services table,
 * accounts that can nest under one another, five media tables, per-account tabs, and two link
 * tables that tie tracks and tab items to other rows. Up creates each table after every table it
 * references, and adds all indexes only once every table exists. Down drops the tables in reverse
 * dependency order, so no table is dropped while another table still references it. Cascading
 * deletes follow ownership: removing a service removes its accounts and media rows, removing an
 * account removes its sub-accounts and tabs, removing a tab removes its item links, and removing a
 * track removes its track connections. Media rows are kept unique on InnerId and ServiceId, except
 * that rows whose Type is 'plex' are left out of that index; in the four tables that have a
 * ClientId, a second index over InnerId, ServiceId and ClientId applies to every row.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using IxmeRen.Caching.Context;

#nullable disable

namespace IxmeRen.Caching.Migrations
{
    /// <summary>
    /// The first schema of the cache database (written by dotnet-ef from CacheDbContext).
    /// </summary>
    [DbContext(typeof(CacheDbContext))]
    [Migration("20261213163526_Init")]
    public partial class Init : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Services is created first because Accounts and all five media tables hold a required
            // ServiceId foreign key to it. The Autoincrement annotation makes SQLite use
            // AUTOINCREMENT, so ids freed by deleted rows are not handed out again.
            migrationBuilder.CreateTable(
                name: "Services",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Title = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Services", x => x.Id);
                });

            // ServiceId is required, so every account must name a service. ParentAccountId is
            // nullable, so an account can stand at the top level with no parent.
            migrationBuilder.CreateTable(
                name: "Accounts",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false),
                    ParentAccountId = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Accounts", x => x.Id);
                    // Self-reference with cascade: deleting an account also deletes its child
                    // accounts, their children in turn, and so on, so a whole subtree goes with
                    // one delete.
                    table.ForeignKey(
                        name: "FK_Accounts_Accounts_ParentAccountId",
                        column: x => x.ParentAccountId,
                        principalTable: "Accounts",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a service removes all of its accounts. Through the cascades on Tabs
                    // and TabMediaItemConnections, their tabs and tab item links go as well.
                    table.ForeignKey(
                        name: "FK_Accounts_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // ReleaseDate is a plain string in TEXT, not a DateTime, so the database applies no
            // date handling to it. Type is required and has no default, so every insert must
            // supply it; the maxLength of 13 does not change the SQLite TEXT type and is not
            // checked by the database. UpdatedAt takes datetime('now'), which SQLite writes as UTC
            // text in 'YYYY-MM-DD HH:MM:SS' form, only when an insert leaves it out; updates do
            // not refresh it.
            migrationBuilder.CreateTable(
                name: "Albums",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Artist = table.Column<string>(type: "TEXT", nullable: true),
                    ReleaseDate = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    ClientId = table.Column<string>(type: "TEXT", nullable: true),
                    RatingKey = table.Column<string>(type: "TEXT", nullable: true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageLink = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Albums", x => x.Id);
                    // Deleting a service removes its albums. Link rows that point at those albums
                    // do not cascade from this key; see the album, artist and playlist keys in the
                    // two link tables.
                    table.ForeignKey(
                        name: "FK_Albums_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Uses the same column set as Albums, but with FansCount (a nullable integer) and
            // Genres in place of Artist and ReleaseDate. Genres here is a single TEXT value with
            // no foreign key to the Genres table.
            migrationBuilder.CreateTable(
                name: "Artists",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    FansCount = table.Column<int>(type: "INTEGER", nullable: true),
                    Genres = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    ClientId = table.Column<string>(type: "TEXT", nullable: true),
                    RatingKey = table.Column<string>(type: "TEXT", nullable: true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageLink = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Artists", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Artists_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Unlike the other media tables, Genres has no ClientId or RatingKey columns. Its Type
            // is capped at 5 in the model rather than 13, and Score is a nullable integer.
            migrationBuilder.CreateTable(
                name: "Genres",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Score = table.Column<int>(type: "INTEGER", nullable: true),
                    Type = table.Column<string>(type: "TEXT", maxLength: 5, nullable: false),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageLink = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Genres", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Genres_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Ownership is required TEXT with no default, so each insert must set it explicitly.
            migrationBuilder.CreateTable(
                name: "Playlists",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Ownership = table.Column<string>(type: "TEXT", nullable: false),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    ClientId = table.Column<string>(type: "TEXT", nullable: true),
                    RatingKey = table.Column<string>(type: "TEXT", nullable: true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageLink = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Playlists", x => x.Id);
                    table.ForeignKey(
                        name: "FK_Playlists_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Artist and Album are free TEXT columns, not foreign keys. Links from a track to
            // albums, artists and playlists are stored in TrackConnections.
            migrationBuilder.CreateTable(
                name: "Tracks",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Artist = table.Column<string>(type: "TEXT", nullable: true),
                    Album = table.Column<string>(type: "TEXT", nullable: true),
                    Type = table.Column<string>(type: "TEXT", maxLength: 13, nullable: false),
                    ClientId = table.Column<string>(type: "TEXT", nullable: true),
                    RatingKey = table.Column<string>(type: "TEXT", nullable: true),
                    InnerId = table.Column<string>(type: "TEXT", nullable: true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    Url = table.Column<string>(type: "TEXT", nullable: true),
                    Description = table.Column<string>(type: "TEXT", nullable: true),
                    ImageLink = table.Column<string>(type: "TEXT", nullable: true),
                    UpdatedAt = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "datetime('now')"),
                    ServiceId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tracks", x => x.Id);
                    // Deleting a service removes its tracks, and each removed track then removes
                    // its TrackConnections rows through the cascade on TrackId.
                    table.ForeignKey(
                        name: "FK_Tracks_Services_ServiceId",
                        column: x => x.ServiceId,
                        principalTable: "Services",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Created after Accounts because AccountId is a required reference to it.
            migrationBuilder.CreateTable(
                name: "Tabs",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    Title = table.Column<string>(type: "TEXT", nullable: true),
                    AccountId = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Tabs", x => x.Id);
                    // Deleting an account removes its tabs. Each removed tab then removes its
                    // TabMediaItemConnections rows, so an account delete clears this whole chain.
                    table.ForeignKey(
                        name: "FK_Tabs_Accounts_AccountId",
                        column: x => x.AccountId,
                        principalTable: "Accounts",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each row ties a required track to optional playlist, album and artist references,
            // together with a required Index. Type falls back to 'plex' only when an insert omits
            // it. PlaylistMemberId is optional TEXT with no constraint.
            migrationBuilder.CreateTable(
                name: "TrackConnections",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    TrackId = table.Column<int>(type: "INTEGER", nullable: false),
                    Type = table.Column<string>(type: "TEXT", maxLength: 21, nullable: false, defaultValue: "plex"),
                    PlaylistMemberId = table.Column<string>(type: "TEXT", nullable: true),
                    PlaylistId = table.Column<int>(type: "INTEGER", nullable: true),
                    AlbumId = table.Column<int>(type: "INTEGER", nullable: true),
                    ArtistId = table.Column<int>(type: "INTEGER", nullable: true),
                    Index = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TrackConnections", x => x.Id);
                    // The album, artist and playlist keys are given no onDelete action, so
                    // deleting one of those rows does not remove the connection rows that refer to
                    // it. Only the TrackId key cascades.
                    table.ForeignKey(
                        name: "FK_TrackConnections_Albums_AlbumId",
                        column: x => x.AlbumId,
                        principalTable: "Albums",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_TrackConnections_Artists_ArtistId",
                        column: x => x.ArtistId,
                        principalTable: "Artists",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_TrackConnections_Playlists_PlaylistId",
                        column: x => x.PlaylistId,
                        principalTable: "Playlists",
                        principalColumn: "Id");
                    // Deleting a track removes every connection row that names it.
                    table.ForeignKey(
                        name: "FK_TrackConnections_Tracks_TrackId",
                        column: x => x.TrackId,
                        principalTable: "Tracks",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // Created last because it references Albums, Artists, Genres, Playlists, Tabs and
            // Tracks. TabId is the only required reference. The five media references are all
            // nullable, and Index is a required integer.
            migrationBuilder.CreateTable(
                name: "TabMediaItemConnections",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    PlaylistId = table.Column<int>(type: "INTEGER", nullable: true),
                    AlbumId = table.Column<int>(type: "INTEGER", nullable: true),
                    TrackId = table.Column<int>(type: "INTEGER", nullable: true),
                    ArtistId = table.Column<int>(type: "INTEGER", nullable: true),
                    GenreId = table.Column<int>(type: "INTEGER", nullable: true),
                    TabId = table.Column<int>(type: "INTEGER", nullable: false),
                    Index = table.Column<int>(type: "INTEGER", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TabMediaItemConnections", x => x.Id);
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Albums_AlbumId",
                        column: x => x.AlbumId,
                        principalTable: "Albums",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Artists_ArtistId",
                        column: x => x.ArtistId,
                        principalTable: "Artists",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Genres_GenreId",
                        column: x => x.GenreId,
                        principalTable: "Genres",
                        principalColumn: "Id");
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Playlists_PlaylistId",
                        column: x => x.PlaylistId,
                        principalTable: "Playlists",
                        principalColumn: "Id");
                    // Only the tab key cascades here. Deleting a tab removes its item links, while
                    // deleting a referenced album, artist, genre, playlist or track leaves those
                    // links in place.
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Tabs_TabId",
                        column: x => x.TabId,
                        principalTable: "Tabs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_TabMediaItemConnections_Tracks_TrackId",
                        column: x => x.TrackId,
                        principalTable: "Tracks",
                        principalColumn: "Id");
                });

            // Uniqueness covers all three columns together, so the same InnerId may repeat under a
            // different service or under a different parent account.
            migrationBuilder.CreateIndex(
                name: "IX_Accounts_InnerId_ServiceId_ParentAccountId",
                table: "Accounts",
                columns: new[] { "InnerId", "ServiceId", "ParentAccountId" },
                unique: true);

            // The composite index above leads with InnerId, so SQLite cannot use it for lookups by
            // ParentAccountId or ServiceId alone. These two single-column indexes serve such
            // lookups, including the child-row searches made by the cascading deletes.
            migrationBuilder.CreateIndex(
                name: "IX_Accounts_ParentAccountId",
                table: "Accounts",
                column: "ParentAccountId");

            migrationBuilder.CreateIndex(
                name: "IX_Accounts_ServiceId",
                table: "Accounts",
                column: "ServiceId");

            // This partial unique index includes only rows whose Type is not 'plex'. For example,
            // two non-plex albums with InnerId 'x' and ServiceId 1 clash here. Two 'plex' albums
            // with the same values are skipped by this index and are told apart only by ClientId
            // in the next one.
            migrationBuilder.CreateIndex(
                name: "IX_Albums_InnerId_ServiceId",
                table: "Albums",
                columns: new[] { "InnerId", "ServiceId" },
                unique: true,
                filter: "[Type] != 'plex'");

            // This index has no filter and covers every row, plex or not. Two albums clash here
            // only when InnerId, ServiceId and ClientId are all equal.
            migrationBuilder.CreateIndex(
                name: "IX_Albums_InnerId_ServiceId_ClientId",
                table: "Albums",
                columns: new[] { "InnerId", "ServiceId", "ClientId" },
                unique: true);

            // A separate ServiceId index is needed because both composite indexes lead with
            // InnerId and cannot serve a lookup or cascade by service alone.
            migrationBuilder.CreateIndex(
                name: "IX_Albums_ServiceId",
                table: "Albums",
                column: "ServiceId");

            // Artists uses the same scheme as Albums: a filtered two-column key for non-'plex'
            // rows and a three-column key with ClientId for all rows.
            migrationBuilder.CreateIndex(
                name: "IX_Artists_InnerId_ServiceId",
                table: "Artists",
                columns: new[] { "InnerId", "ServiceId" },
                unique: true,
                filter: "[Type] != 'plex'");

            migrationBuilder.CreateIndex(
                name: "IX_Artists_InnerId_ServiceId_ClientId",
                table: "Artists",
                columns: new[] { "InnerId", "ServiceId", "ClientId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Artists_ServiceId",
                table: "Artists",
                column: "ServiceId");

            // Genres has no ClientId, so this filtered index is its only uniqueness rule on
            // InnerId and ServiceId. Rows with Type 'plex' are not constrained on those columns at
            // all.
            migrationBuilder.CreateIndex(
                name: "IX_Genres_InnerId_ServiceId",
                table: "Genres",
                columns: new[] { "InnerId", "ServiceId" },
                unique: true,
                filter: "[Type] != 'plex'");

            migrationBuilder.CreateIndex(
                name: "IX_Genres_ServiceId",
                table: "Genres",
                column: "ServiceId");

            // Playlists follows the Albums pattern: a filtered two-column key, an unfiltered
            // three-column key, and a ServiceId index.
            migrationBuilder.CreateIndex(
                name: "IX_Playlists_InnerId_ServiceId",
                table: "Playlists",
                columns: new[] { "InnerId", "ServiceId" },
                unique: true,
                filter: "[Type] != 'plex'");

            migrationBuilder.CreateIndex(
                name: "IX_Playlists_InnerId_ServiceId_ClientId",
                table: "Playlists",
                columns: new[] { "InnerId", "ServiceId", "ClientId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Playlists_ServiceId",
                table: "Playlists",
                column: "ServiceId");

            // Each non-null title may belong to only one service row.
            migrationBuilder.CreateIndex(
                name: "IX_Services_Title",
                table: "Services",
                column: "Title",
                unique: true);

            // The AlbumId, ArtistId, GenreId, TabId and TrackId indexes support lookups and key
            // checks on each reference.
            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_AlbumId",
                table: "TabMediaItemConnections",
                column: "AlbumId");

            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_ArtistId",
                table: "TabMediaItemConnections",
                column: "ArtistId");

            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_GenreId",
                table: "TabMediaItemConnections",
                column: "GenreId");

            // This index leads with PlaylistId, so it also serves PlaylistId lookups; that is why
            // the table has no separate PlaylistId index. Because TabId and Index are part of the
            // key, the same references may appear again in a tab at a different Index.
            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_PlaylistId_AlbumId_ArtistId_TrackId_GenreId_TabId_Index",
                table: "TabMediaItemConnections",
                columns: new[] { "PlaylistId", "AlbumId", "ArtistId", "TrackId", "GenreId", "TabId", "Index" },
                unique: true);

            // Serves the search for child rows when a tab is deleted and its links cascade away.
            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_TabId",
                table: "TabMediaItemConnections",
                column: "TabId");

            migrationBuilder.CreateIndex(
                name: "IX_TabMediaItemConnections_TrackId",
                table: "TabMediaItemConnections",
                column: "TrackId");

            migrationBuilder.CreateIndex(
                name: "IX_Tabs_AccountId",
                table: "Tabs",
                column: "AccountId");

            // Tab titles must be unique within one account, but different accounts may reuse the
            // same title.
            migrationBuilder.CreateIndex(
                name: "IX_Tabs_Title_AccountId",
                table: "Tabs",
                columns: new[] { "Title", "AccountId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_TrackConnections_AlbumId",
                table: "TrackConnections",
                column: "AlbumId");

            migrationBuilder.CreateIndex(
                name: "IX_TrackConnections_ArtistId",
                table: "TrackConnections",
                column: "ArtistId");

            // As with the tab link table, this composite leads with PlaylistId and stands in for a
            // separate PlaylistId index. It also includes TrackId and Index, so one track can
            // appear again at another position.
            migrationBuilder.CreateIndex(
                name: "IX_TrackConnections_PlaylistId_AlbumId_ArtistId_TrackId_Index",
                table: "TrackConnections",
                columns: new[] { "PlaylistId", "AlbumId", "ArtistId", "TrackId", "Index" },
                unique: true);

            // Serves the search for child rows when a deleted track cascades to its connections.
            migrationBuilder.CreateIndex(
                name: "IX_TrackConnections_TrackId",
                table: "TrackConnections",
                column: "TrackId");

            // Tracks follows the Albums pattern: a filtered key for non-'plex' rows, then a
            // three-column key with ClientId over all rows.
            migrationBuilder.CreateIndex(
                name: "IX_Tracks_InnerId_ServiceId",
                table: "Tracks",
                columns: new[] { "InnerId", "ServiceId" },
                unique: true,
                filter: "[Type] != 'plex'");

            migrationBuilder.CreateIndex(
                name: "IX_Tracks_InnerId_ServiceId_ClientId",
                table: "Tracks",
                columns: new[] { "InnerId", "ServiceId", "ClientId" },
                unique: true);

            migrationBuilder.CreateIndex(
                name: "IX_Tracks_ServiceId",
                table: "Tracks",
                column: "ServiceId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The link tables are dropped first because they reference the media tables and Tabs.
            // After that, each table is dropped only once every table that references it is gone.
            migrationBuilder.DropTable(
                name: "TabMediaItemConnections");

            migrationBuilder.DropTable(
                name: "TrackConnections");

            migrationBuilder.DropTable(
                name: "Genres");

            migrationBuilder.DropTable(
                name: "Tabs");

            // The four media tables referenced by the link tables can be dropped only now, after
            // both link tables have been removed.
            migrationBuilder.DropTable(
                name: "Albums");

            migrationBuilder.DropTable(
                name: "Artists");

            migrationBuilder.DropTable(
                name: "Playlists");

            migrationBuilder.DropTable(
                name: "Tracks");

            // Accounts goes after Tabs, which references it, and before Services, which it
            // references.
            migrationBuilder.DropTable(
                name: "Accounts");

            // Services is dropped last because Accounts and every media table referenced it.
            migrationBuilder.DropTable(
                name: "Services");
        }
    }
}
