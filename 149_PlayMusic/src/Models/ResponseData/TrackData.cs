/*
 * Holds one track as Json.NET fills it from title, album, artist, durationMillis, id, nid and
 * storeId, and turns the millisecond string into a minutes-and-seconds label for display. A
 * selection flag raises PropertyChanged for bound views.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using PlayMusic.Interfaces;

namespace PlayMusic.Models.ResponseData
{
    public class TrackData : INotifyPropertyChanged, ISelectable
    {
        private bool _isSelectedItem;

        #region New Properties

        //for tracks + playlists

        [JsonProperty("title")]
        public string Name { get; set; }

        [JsonProperty("album")]
        public string Album;

        [JsonProperty("artist")]
        public string Artist;

        /// <summary>
        /// Kept as text; Duration parses it on every read.
        /// </summary>
        [JsonProperty("durationMillis")]
        public string DurationMillis;

        [JsonProperty("id")]
        public string Id;

        [JsonProperty("nid")]
        public string NId;

        [JsonProperty("storeId")]
        public string StoreId;

        public string Duration
        {
            get
            {
                // Parses with the current culture; a null string gives 0, and text that is not a
                // number throws FormatException.
                var time = TimeSpan.FromMilliseconds(Convert.ToDouble(DurationMillis, CultureInfo.CurrentCulture));
                // Only the minutes and seconds parts are shown: 245000 ms gives "04m:05s", and
                // 3725000 ms (1 h 2 m 5 s) gives "02m:05s" because the hours are dropped.
                return $"{time.Minutes:D2}m:{time.Seconds:D2}s";
            }
        }
        #endregion

        #region Property Events
        public bool IsSelectedItem
        {
            get => _isSelectedItem;
            set
            {
                _isSelectedItem = value;
                // Raises PropertyChanged on every set, named by CallerMemberName.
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
