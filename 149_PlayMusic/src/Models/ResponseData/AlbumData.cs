/*
 * Holds one album as Json.NET fills it from the keys name, albumId, artistId and tracks, plus a
 * selection flag that views can bind to through PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using PlayMusic.Interfaces;

namespace PlayMusic.Models.ResponseData
{
    public class AlbumData : INotifyPropertyChanged, ISelectable
    {
        private bool _isSelectedItem;

        #region New Properties

        //for albums
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("albumId")]
        public string AlbumId;

        /// <summary>
        /// A list, so one album can carry several artist ids.
        /// </summary>
        [JsonProperty("artistId")]
        public List<string> ArtistId;

        /// <summary>
        /// Left unset, so it stays null when the response has no tracks key.
        /// </summary>
        [JsonProperty("tracks")]
        public List<TrackData> Tracks;
        #endregion

        #region Property Events
        public bool IsSelectedItem
        {
            get => _isSelectedItem;
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                _isSelectedItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName supplies "IsSelectedItem" when the setter calls this without arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
