/*
 * Holds one playlist's display state for data binding: its name, selection, status text and a
 * progress count over its tracks. Each setter raises change notifications through BindableBase's
 * RaisePropertyChanged. Range turns Progress into a fraction of the track count, and the Progress
 * setter also notifies Range so bound views refresh it. Static GetSimpleTracks overloads convert
 * track lists from several music service libraries into SimpleTrack lists that can be assigned to
 * AllTracks.
 */
using AmazonMusic.Models;
using DeezerConnector.OblectsAPI;
using LibApple;
using Ixmeren.Entity.Napster;
using IxmeRen.Helper;
using PandoraSharp;
using PlayMusic.Models.ResponseData;
using Spotify.Models;
using SoundCloud;
using System.Collections.Generic;

namespace IxmeRen.Model
{
    public class PlayListUiItem : BindableBase
    {
        /// <summary>
        /// Created lazily by the AllTracks getter, so it stays null until first read or assigned.
        /// </summary>
        private List<SimpleTrack> _allTracks;
        private bool _isSelected;
        private string _name;
        private uint _progress;
        private string _state;

        public string State
        { 
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        public uint Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                RaisePropertyChanged(nameof(Progress));
                // Range is computed from Progress and has no setter, so its change must be
                // announced here or bound views keep showing the old fraction.
                RaisePropertyChanged(nameof(Range));
            }
        }

        /// <summary>
        /// Fraction of tracks processed: Progress 5 with 20 tracks gives 0.25. The zero check
        /// returns early, so an empty playlist with no progress yields 0 instead of dividing 0 by
        /// 0.
        /// </summary>
        public double Range
        {
            get
            {
                if (Progress == 0)
                {
                    return 0;
                }

                return ((double)Progress /(double) Count);
            }
        }

        /// <summary>
        /// Plain auto-property, like Id: changing it raises no notification.
        /// </summary>
        public bool IsWorking { get; set; }

        /// <summary>
        /// Reads through AllTracks, so it is 0 rather than throwing when no list was set.
        /// </summary>
        public int Count => AllTracks.Count;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }
        public List<SimpleTrack> AllTracks
        { 
            // Assigning null is allowed; the next read replaces it with a new empty list without
            // raising a notification.
            get => _allTracks?? (_allTracks= new List<SimpleTrack>()); 
            set
            {
                _allTracks = value;
                RaisePropertyChanged(nameof(AllTracks));
            }
        }
        public string Id { get; set; }
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value; 
                RaisePropertyChanged(nameof(IsSelected));
            }
        }
        /// <summary>
        /// Lets controls that display the object directly show the playlist name; returns null when
        /// Name is unset.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Each overload maps one service's track type to SimpleTrack item by item, keeping order;
        /// g must not be null, and an empty list gives an empty result.
        /// </summary>
        public static List<SimpleTrack> GetSimpleTracks(List<Ixmeren.Entity.Napster.Track> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }

        public static List<SimpleTrack> GetSimpleTracks(List<FullTrack> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        internal static List<SimpleTrack> GetSimpleTracks(List<TrackData> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        internal static List<SimpleTrack> GetSimpleTracks(List<Song> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        public static List<SimpleTrack> GetSimpleTracks(List<PurpleMetadata> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        internal static List<SimpleTrack> GetSimpleTracks(List<DeezerConnector.OblectsAPI.Track> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        public static List<SimpleTrack> GetSimpleTracks(List<FluffyAttributes> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
        public static List<SimpleTrack> GetSimpleTracks(List<SoundCloud.Track> g)
        {
            var ss = new List<SimpleTrack>();
            g.ForEach(i => ss.Add(new SimpleTrack(i)));
            return ss;
        }
    }
}
