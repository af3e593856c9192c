/*
 * Holds one artist as Json.NET fills it from the keys name, artistId and albums, nesting full
 * AlbumData objects, plus a selection flag that raises PropertyChanged for bound views.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using PlayMusic.Interfaces;

namespace PlayMusic.Models.ResponseData
{
    public class ArtistData : INotifyPropertyChanged, ISelectable
    {
        private bool _isSelectedItem;

        #region New Properties

        //for artists
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("artistId")]
        public string ArtistId;

        /// <summary>
        /// Each entry deserializes as an AlbumData with its own tracks; the field stays null when
        /// the key is absent.
        /// </summary>
        [JsonProperty("albums")]
        public List<AlbumData> Albums;
        #endregion

        #region Property Events
        public bool IsSelectedItem
        {
            get => _isSelectedItem;
            // Raises PropertyChanged on every set, whether or not the value changed.
            set
            {
                _isSelectedItem = value;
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
