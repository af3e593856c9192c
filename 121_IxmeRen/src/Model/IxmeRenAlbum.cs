/*
 * Maps album and artist data from several music service clients into the app's own IxmeRenAlbum
 * and BasicArtist models. IxmeRenAlbum holds title, artist and release date with change
 * notification, and its static factory stamps each track with the album name and records the
 * source type and service. The two search-result classes pair the album or artist the user
 * searched for with a list of candidate matches built from one service's response. GetResult picks
 * the album constructor by the runtime type of that response. Most album mappings keep the raw
 * service object in Nested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AmazonMusic.Models;
using LibApple;
using IxmeRen.Enum;
using IxmeRen.Lib.Qobuz.Models.Album;
using SpotifyAPI.Web;
using SpotifyAPI.Web.Models;
using Tidl.Models.Base;

namespace IxmeRen.Model
{
    public class IxmeRenAlbum : IxmeRenWithTracksBase
    {
        #region Public Constructors

        public IxmeRenAlbum() { }

        public IxmeRenAlbum(string title, string artist)
        {
            Title = title;
            Artist = artist;
        }

        public IxmeRenAlbum(string name, string artist, string id, List<IxmeRenSimpleTrack> tracks)
        {
            Title = name;
            Id = id;
            AllTracks = tracks;
            Artist = artist;
        }

        #endregion Public Constructors

        #region Public Properties

        public string Artist
        {
            get => artist;
            set
            {
                // The comparison is ordinal, so a change in letter case alone counts as new and
                // raises PropertyChanged, while an identical value raises nothing.
                if (string.Equals(artist, value, StringComparison.Ordinal)) return;

                artist = value;
                RaisePropertyChanged(nameof(Artist));
            }
        }

        public string ReleaseDate
        {
            get => releaseDate;
            set
            {
                // The check compares the incoming raw text with the stored text, which is already
                // formatted, so setting "2019-03-05" twice formats it and raises the event both
                // times.
                if (string.Equals(releaseDate, value, StringComparison.Ordinal)) return;

                releaseDate = DateFormat(value);
                RaisePropertyChanged(nameof(ReleaseDate));
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Parses with the current culture and rewrites the date as month/day/year, for example
        /// "2019-03-05" becomes "03/05/2019". Text that does not parse, including null, is returned
        /// unchanged.
        /// </summary>
        public string DateFormat(string releaseDate)
        {
            DateTime result = default;
            if (DateTime.TryParse(releaseDate, out result))
            {
                // In a custom format '/' stands for the culture's date separator, so a culture
                // using '.' would give "03.05.2019". The Replace turns that back into slashes.
                return result.ToString("MM/dd/yyyy").Replace('.', '/');
            }
            return releaseDate;
        }

        public override string ToString()
        {
            // Title "Blue" with Artist "Band" gives "Blue Band", and a null part becomes empty
            // text.
            return Title + " " + Artist;
        }

        #endregion Public Methods
        private string releaseDate;
        private string artist;

        /// <summary>
        /// Builds an album from one service's data. T is the type of the raw service object pl and
        /// is recorded as OriginalItemType.
        /// </summary>
        public static IxmeRenAlbum GetIxmeRenAlbum<T>(string name, string artist, string id, List<IxmeRenSimpleTrack> tracks, DataSource type, T pl) where T : class
        {
            // Each track's Album is overwritten with the album name before the album is built, and
            // tracks must not be null.
            tracks.ForEach(t => { t.Album = name; });

            // pl as string is null for any non-string pl, so Nested receives pl for service
            // objects and for empty strings, while a non-empty string pl leaves Nested unset.
            if (string.IsNullOrEmpty(pl as string))
            {
                return new IxmeRenAlbum(name, artist, id, tracks)
                {
                    OriginalItemType = typeof(T),
                    ServiceType = type,
                    Nested = pl
                };
            }
            else
            {
                return new IxmeRenAlbum(name, artist, id, tracks)
                {
                    OriginalItemType = typeof(T),
                    ServiceType = type
                };
            }
        }

    }

    public class IxmeRenAlbumSearchResult
    {
        #region Public Constructors

        public IxmeRenAlbumSearchResult() { }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t)
        {
            // OriginalSearchItem is a fresh album holding only title and artist, so the search
            // result does not carry the source's id or tracks.
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
        }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, AppleSearchResult s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // A null anywhere along this path leaves ResultItems null. Each candidate holds only
            // the raw service album in Nested.
            ResultItems = s?.Results?.Albums?.Data?.Select(q => new IxmeRenAlbum { Nested = q })
                .ToList();
        }
        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, IEnumerable<E.Deezer.Api.IAlbum> s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // s is not null-checked here, so a null sequence throws when Select runs.
            ResultItems = s.Select(x => new IxmeRenAlbum()
            {
                Id = x.Id.ToString(),
                Artist = x.ArtistName,
                Title = x.Title,
                Nested = x
            }).ToList();

        }
        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, SearchItem s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // Several artist names are joined with "&", so artists A and B give "A&B".
            ResultItems = s?.Albums?.Items.Select(
                    q => new IxmeRenAlbum
                    {
                        Nested = q,
                        Id = q.Id,
                        Artist = string.Join("&", q.Artists.Select(x => x.Name)),
                        Title = q.Name
                    })
                .ToList();
        }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, GooglePlayMusicAPI.Models.RequestModels.SearchResult s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // Only Nested is set on each candidate, and a null s or Albums gives a null
            // ResultItems.
            ResultItems = s?.Albums?.Select(q => new IxmeRenAlbum { Nested = q }).ToList();
        }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, TenzingServiceExternalV11Search s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // An empty Results list yields a null ResultItems; only the first entry's Hits
            // are used.
            ResultItems = s?.Results?.FirstOrDefault()?.Hits.Select(q => new IxmeRenAlbum { Nested = q }).ToList();
        }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, JsonList<Tidl.Models.AlbumModel> s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            ResultItems = s?.Items?.Select(q => new IxmeRenAlbum
            {
                Id = q.Id.ToString(),
                Title = q.Title,
                Artist = string.Join("&", q.Artists.Select(x => x.Name)),
                Nested = q
            }).ToList();
        }

        public IxmeRenAlbumSearchResult(IxmeRenAlbum t, IEnumerable<Yandex.Music.Api.Models.Album.YAlbum> s)
        {
            OriginalSearchItem = new IxmeRenAlbum(t.Title, t.Artist);
            // Unlike the other mappings this one leaves Nested unset and keeps only the first
            // artist's name, or null when there is none. s must not be null.
            ResultItems = s.Select(x => new IxmeRenAlbum
            {
                Title = x.Title,
                Id = x.Id,
                AllTracks = null,
                Artist = x.Artists.FirstOrDefault()?.Name
            }).ToList();
        }

        #endregion Public Constructors

        #region Public Properties

        public IxmeRenAlbum OriginalSearchItem { get; set; }
        public List<IxmeRenAlbum> ResultItems { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Chooses the constructor by the runtime type of s. The cases are tried in order and the
        /// first match wins. A ready IxmeRenAlbumSearchResult is returned as is, and t is ignored.
        /// </summary>
        public static IxmeRenAlbumSearchResult GetResult<T>(IxmeRenAlbum t, T s) where T : class
        {
            switch (s)
            {
                case List<IxmeRenAlbum> _:
                    // The given list becomes ResultItems directly, with no mapping.
                    return new IxmeRenAlbumSearchResult(t) { ResultItems = s as List<IxmeRenAlbum> };

                case TenzingServiceExternalV11Search _:
                    return new IxmeRenAlbumSearchResult(t, s as TenzingServiceExternalV11Search);

                case IxmeRenAlbumSearchResult _:
                    return s as IxmeRenAlbumSearchResult;

                case SearchItem _:
                    return new IxmeRenAlbumSearchResult(t, s as SearchItem);

                case AppleSearchResult _:
                    return new IxmeRenAlbumSearchResult(t, s as AppleSearchResult);

                case JsonList<Tidl.Models.AlbumModel> _:
                    return new IxmeRenAlbumSearchResult(t, s as JsonList<Tidl.Models.AlbumModel>);

                case GooglePlayMusicAPI.Models.RequestModels.SearchResult _:
                    return new IxmeRenAlbumSearchResult(t, s as GooglePlayMusicAPI.Models.RequestModels.SearchResult);
                case IEnumerable<E.Deezer.Api.IAlbum> _:
                    return new IxmeRenAlbumSearchResult(t, s as IEnumerable<E.Deezer.Api.IAlbum>);
                case IEnumerable<Yandex.Music.Api.Models.Album.YAlbum> _:
                    return new IxmeRenAlbumSearchResult(t, s as IEnumerable<Yandex.Music.Api.Models.Album.YAlbum>);
                // Unknown types and a null s end here, which gives a result whose ResultItems is
                // null.
                default:
                    return new IxmeRenAlbumSearchResult(t);
            }
        }

        #endregion Public Methods
    }

    public class IxmeRenArtistSearchResult
    {
        #region Public Constructors

        public IxmeRenArtistSearchResult() { }

        public IxmeRenArtistSearchResult(IxmeRenArtist t, JsonList<Tidl.Models.ArtistModel> s)
        {
            // Only the title of the searched artist is kept.
            OriginalSearchItem = new BasicArtist(t.Title);

            ResultItems = s?.Items?.Select(q => new BasicArtist(q)).ToList();
        }

        public IxmeRenArtistSearchResult(IxmeRenArtist t, AppleSearchResult s)
        {
            OriginalSearchItem = new BasicArtist(t.Title);

            ResultItems = s?.Results?.Artists?.Data?.Select(q => new BasicArtist(q)).ToList();
            // The fallback runs only when the artist path is missing somewhere. An empty artist
            // list is not null, so it keeps the song data from being used.
            if (ResultItems == null)
            {
                ResultItems = s?.Results?.Songs?.Data?.Select(q => new BasicArtist(q)).ToList();
            }
        }
        public IxmeRenArtistSearchResult(IxmeRenArtist t, SearchItem s)
        {
            OriginalSearchItem = new BasicArtist(t.Title);

            ResultItems = s?.Artists?.Items.Select(q => new BasicArtist(q)).ToList();
        }

        public IxmeRenArtistSearchResult(IxmeRenArtist t, GooglePlayMusicAPI.Models.RequestModels.SearchResult s)
        {
            OriginalSearchItem = new BasicArtist(t.Title);
            ResultItems = s?.Artists?.Select(q => new BasicArtist(q)).ToList();
        }

        public IxmeRenArtistSearchResult(IxmeRenArtist arg2, TenzingServiceExternalV11Search tIxmeRenSearchResult)
        {
            OriginalSearchItem = new BasicArtist(arg2.Title);
            // An empty Results list yields a null ResultItems; each hit is mapped from
            // its Document.
            ResultItems = tIxmeRenSearchResult?.Results?.FirstOrDefault()?.Hits.Select(x => new BasicArtist(x.Document)).ToList();
        }
        public IxmeRenArtistSearchResult(IxmeRenArtist arg2, IEnumerable<E.Deezer.Api.IArtist> searchresult)
        {
            OriginalSearchItem = new BasicArtist(arg2.Title);
            // searchresult must not be null, and each artist is wrapped as a BasicArtist.
            ResultItems = searchresult.Select(x => new BasicArtist(x)).ToList();
        }

        public IxmeRenArtistSearchResult(IxmeRenArtist arg2, IEnumerable<Yandex.Music.Api.Models.Artist.YArtist> searchresult)
        {
            OriginalSearchItem = new BasicArtist(arg2.Title);
            ResultItems = searchresult.Select(x => new BasicArtist(x)).ToList();
        }
        public IxmeRenArtistSearchResult(IxmeRenArtist arg2, IxmeRen.Lib.Qobuz.Models.Artist.Artists searchresult)
        {
            OriginalSearchItem = new BasicArtist(arg2.Title);
            // Neither searchresult nor its Items is null-checked here.
            ResultItems = searchresult.Items.Select(x => new BasicArtist(x)).ToList();
        }
        #endregion Public Constructors

        #region Public Properties

        public BasicArtist OriginalSearchItem { get; set; }
        public List<BasicArtist> ResultItems { get; set; }

        #endregion Public Properties
    }
}
