/*
 * Turns a search response from any of several track sources into one common shape: the track that
 * was searched for, plus a list of candidate matches, each wrapped as a BasicTrack. Callers go
 * through GetResult, which picks a private constructor by the runtime type of the response. Every
 * constructor rebuilds the searched track and then maps the response's items with ToList, so the
 * source sequence is read once, at construction. Both properties raise change notifications, so
 * bound views refresh when either one is replaced.
 */
using System.Collections.Generic;
using System.Linq;
using AmazonMusic.Models;
using Google.Apis.YouTube.v3.Data;
using GalaSoft.MvvmLight;
using GooglePlayMusicAPI.Models.RequestModels;
using IF.Lastfm.Core.Objects;
using LibApple;
using IxmeRen.Lib.Napster.Data.Models;
using IxmeRen.Lib.Plex.Models.TrackModels;
using IxmeRen.Lib.Qobuz.Models;
using IxmeRen.Lib.SaavnMusic.Data;
using IxmeRen.Lib.SoundMachine.Model;
using PandoraSharp;
using SoundCloud;
using SpotifyAPI.Web.Models;
using Tidl.Models;
using VkNet.Model.Attachments;
using Yandex.Music.Api.Models.Track;
using E.Deezer.Api;
using Zvooq;

namespace IxmeRen.Model
{
    public class IxmeRenTrackSearchResult : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Backing field for the track the search was run for; it stays null after the
        /// parameterless constructor.
        /// </summary>
        private BasicTrack _OriginalSearchItem;
        public BasicTrack OriginalSearchItem
        {
            get { return _OriginalSearchItem; }
            set
            {
                // Skips the notification when the new value equals the current one, so
                // re-assigning the same track does not refresh bindings.
                if (Equals(_OriginalSearchItem, value)) { return; }
                _OriginalSearchItem = value;
                RaisePropertyChanged(nameof(OriginalSearchItem));
            }
        }

        private List<BasicTrack> _ResultItems;
        public List<BasicTrack> ResultItems
        {
            get { return _ResultItems; }
            set
            {
                // List<T> does not override Equals, so this is a reference check: adding or
                // removing items in the current list raises no notification, and only assigning
                // another list instance does.
                if (Equals(_ResultItems, value)) { return; }
                _ResultItems = value;
                RaisePropertyChanged(nameof(ResultItems));
            }
        }

        #endregion

        /// <summary>
        /// Given the searched track t and a raw response s, returns a result built by the matching
        /// constructor. A null s matches no type pattern and falls through to default, which yields
        /// a result whose ResultItems is null.
        /// </summary>
        public static IxmeRenTrackSearchResult GetResult<T>(IxmeRenSimpleTrack t, T s) where T : class
        {
            // Cases are tried from top to bottom and the first matching type wins, so a new,
            // narrower case must sit above any broader IEnumerable case that its type would also
            // satisfy.
            switch (s)
            {
                case List<IxmeRenSimpleTrack> mst:
                    return new IxmeRenTrackSearchResult(t, mst);
                case TenzingServiceExternalV11Search tses:
                    return new IxmeRenTrackSearchResult(t, tses);
                case SpotifyAPI.Web.Models.SearchItem si:
                    return new IxmeRenTrackSearchResult(t, si);
                case List<PandoraSharp.SearchResult> sr:
                    return new IxmeRenTrackSearchResult(t, sr);
                case Tidl.Models.SearchResultModel srm:
                    return new IxmeRenTrackSearchResult(t, srm);
                case AppleSearchResult asr:
                    return new IxmeRenTrackSearchResult(t, asr);
                case List<SoundCloud.Track> tl:
                    return new IxmeRenTrackSearchResult(t, tl);
                case SearchListResponse slr:
                    return new IxmeRenTrackSearchResult(t, slr);
                case List<IxmeRen.Lib.SaavnMusic.Data.SearchElement> tl:
                    return new IxmeRenTrackSearchResult(t, tl);
                case GooglePlayMusicAPI.Models.RequestModels.SearchResult sr:
                    return new IxmeRenTrackSearchResult(t, sr);
                case IxmeRen.Lib.Qobuz.Models.Track.Tracks tl:
                    return new IxmeRenTrackSearchResult(t, tl);
                // An already-built result is returned as it is, and t is ignored in that case.
                case IxmeRenTrackSearchResult aos:
                    return aos;
                case IEnumerable<ITrack> se:
                    return new IxmeRenTrackSearchResult(t, se);
                case Zvooq.SearchResult sr:
                    return new IxmeRenTrackSearchResult(t, sr);
                case IxmeRen.Lib.SaavnMusic.Data.SearchResponse sr:
                    return new IxmeRenTrackSearchResult(t, sr);
                case IEnumerable<Audio> ae:
                    return new IxmeRenTrackSearchResult(t, ae);
                case IEnumerable<YTrack> te:
                    return new IxmeRenTrackSearchResult(t, te);
                case IEnumerable<IxmeRen.Lib.Plex.Models.TrackModels.Track> te:
                    return new IxmeRenTrackSearchResult(t, te);
                case List<IxmeRen.Lib.Napster.Data.Models.Track> tl:
                    return new IxmeRenTrackSearchResult(t, tl);
                case List<IxmeRen.Lib.SoundMachine.Model.Track> tl:
                    return new IxmeRenTrackSearchResult(t, tl);
                case IReadOnlyList<LastTrack> se:
                    return new IxmeRenTrackSearchResult(t, se);
                // Unrecognised response types still yield a result that carries the searched
                // track, with ResultItems left null.
                default:
                    return new IxmeRenTrackSearchResult(t);
            }
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<IxmeRenSimpleTrack> obj)
        {
            // Title, artist and album of t are read once here into a new BasicTrack, so assigning
            // new values to t's properties later does not change OriginalSearchItem.
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = obj.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IEnumerable<ITrack> obj)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = obj.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, TenzingServiceExternalV11Search s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // Flattens the hits of every result into one list; for example, two results with 3 and
            // 2 hits give 5 items. A null response or a null Results leaves ResultItems null
            // rather than empty.
            ResultItems = s?.Results?.SelectMany(q => q.Hits.Select(w => new BasicTrack(w.Document))).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, Zvooq.SearchResult s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // Only the title is carried over, so artist and album are null for these items.
            ResultItems = s?.TrackList?.Select(w => new BasicTrack(w.Title, null, null)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IxmeRen.Lib.SaavnMusic.Data.SearchResponse s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // Artist names are joined with a bare comma, so ["A", "B"] becomes "A,B". The source
            // entry is also kept on each item.
            ResultItems = s.Entries.Select(x => new BasicTrack(x.Track.Name, string.Join(",", x.Track.ArtistNames), x.Track.AlbumName)
            {
                JioSaavnIxmeRenSearchResult = x
            }).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, SpotifyAPI.Web.Models.SearchItem s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // The ?. chain means a missing response or a missing track section yields a null
            // ResultItems, not an empty list, so consumers must check for null.
            ResultItems = s?.Tracks?.Items.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IEnumerable<Audio> s)
        {
            // Here the searched track is wrapped through the BasicTrack(IxmeRenSimpleTrack)
            // overload, instead of copying its three fields.
            OriginalSearchItem = new BasicTrack(t);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IEnumerable<YTrack> s)
        {
            OriginalSearchItem = new BasicTrack(t);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IEnumerable<IxmeRen.Lib.Plex.Models.TrackModels.Track> s)
        {
            OriginalSearchItem = new BasicTrack(t);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<PandoraSharp.SearchResult> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // A null list gives a null ResultItems; an empty list gives an empty one.
            ResultItems = s?.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, Tidl.Models.SearchResultModel s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s?.Tracks?.Items.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, AppleSearchResult s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s?.Results?.Songs?.Data?.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<SoundCloud.Track> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s?.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, SearchListResponse s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s?.Items?.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<IxmeRen.Lib.SaavnMusic.Data.SearchElement> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            // Unlike the null-guarded constructors, this one dereferences s directly. Through
            // GetResult, s is never null here, because null never matches a type pattern.
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, GooglePlayMusicAPI.Models.RequestModels.SearchResult s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s.Tracks.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IxmeRen.Lib.Qobuz.Models.Track.Tracks s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s.Items.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<IxmeRen.Lib.Napster.Data.Models.Track> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, List<IxmeRen.Lib.SoundMachine.Model.Track> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        private IxmeRenTrackSearchResult(IxmeRenSimpleTrack t, IReadOnlyList<LastTrack> s)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
            ResultItems = s.Select(q => new BasicTrack(q)).ToList();
        }

        /// <summary>
        /// Leaves both properties null.
        /// </summary>
        public IxmeRenTrackSearchResult()
        {
        }

        /// <summary>
        /// Used by the default branch of GetResult: it records only the searched track, so
        /// ResultItems stays null.
        /// </summary>
        public IxmeRenTrackSearchResult(IxmeRenSimpleTrack t)
        {
            OriginalSearchItem = new BasicTrack(t.Title, t.Artist, t.Album);
        }

    }
}
