/*
 * Holds one playlist as Json.NET fills it from type, kind, id, shareToken and name, with its
 * tracks kept in a list that is never handed out as null. A selection flag raises PropertyChanged
 * so views can show which playlist is picked.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using PlayMusic.Interfaces;

namespace PlayMusic.Models.ResponseData
{
    public class PlaylistData : INotifyPropertyChanged, ISelectable
    {
        private bool _isSelectedItem;
        /// <summary>
        /// Backing store for Tracks; it can be null until the getter first runs.
        /// </summary>
        private List<TrackData> _tracks;

        #region New Properties

        // playlists + tracks
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("kind")]
        public string Kind { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("shareToken")]
        public string ShareToken { get; set; }

        //for playlists
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, Json.NET matches this property by its own name.
        /// </summary>
        public List<TrackData> Tracks
        {
            // Creates an empty list on first read, and again after null is assigned, so callers
            // can add or enumerate without a null check.
            get => _tracks ?? (_tracks = new List<TrackData>());
            set => _tracks = value;
        }
        #endregion

        #region Property Events
        public bool IsSelectedItem
        {
            get => _isSelectedItem;
            set
            {
                _isSelectedItem = value;
                // Notifies on every set, even when the value is unchanged.
                OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
