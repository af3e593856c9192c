using Newtonsoft.Json;

namespace IxmeRen.Lib.JamendoAPI.Models
{
    /// <summary>
    /// Track object.
    /// </summary>
    public partial class Track
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        [JsonProperty("duration")]
        public string Duration { get; set; }

        /// <summary>
        /// Gets or sets the artist identifier.
        /// </summary>
        /// <value>
        /// The artist identifier.
        /// </value>
        [JsonProperty("artist_id")]
        public string ArtistId { get; set; }

        /// <summary>
        /// Gets or sets the name of the artist.
        /// </summary>
        /// <value>
        /// The name of the artist.
        /// </value>
        [JsonProperty("artist_name")]
        public string ArtistName { get; set; }

        /// <summary>
        /// Gets or sets the artist idstr.
        /// </summary>
        /// <value>
        /// The artist idstr.
        /// </value>
        [JsonProperty("artist_idstr")]
        public string ArtistIdstr { get; set; }

        /// <summary>
        /// Gets or sets the release date.
        /// </summary>
        /// <value>
        /// The release date.
        /// </value>
        [JsonProperty("releasedate")]
        public string ReleaseDate { get; set; }

        /// <summary>
        /// Gets or sets the name of the album.
        /// </summary>
        /// <value>
        /// The name of the album.
        /// </value>
        [JsonProperty("album_name")]
        public string AlbumName { get; set; }

        /// <summary>
        /// Gets or sets the album identifier.
        /// </summary>
        /// <value>
        /// The album identifier.
        /// </value>
        [JsonProperty("album_id")]
        public string AlbumId { get; set; }

        /// <summary>
        /// Gets or sets the license CC URL.
        /// </summary>
        /// <value>
        /// The license CC URL.
        /// </value>
        [JsonProperty("license_ccurl")]
        public string LicenseCcurl { get; set; }

        /// <summary>
        /// Gets or sets the update date.
        /// </summary>
        /// <value>
        /// The update date.
        /// </value>
        [JsonProperty("updatedate")]
        public string UpdateDate { get; set; }

        /// <summary>
        /// Gets or sets the album image.
        /// </summary>
        /// <value>
        /// The album image.
        /// </value>
        [JsonProperty("album_image")]
        public string AlbumImage { get; set; }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>
        /// Gets or sets the audio.
        /// </summary>
        /// <value>
        /// The audio.
        /// </value>
        [JsonProperty("audio")]
        public string Audio { get; set; }

        /// <summary>
        /// Gets or sets the audio download.
        /// </summary>
        /// <value>
        /// The audio download.
        /// </value>
        [JsonProperty("audiodownload")]
        public string AudioDownload { get; set; }

        /// <summary>
        /// Gets or sets the prourl.
        /// </summary>
        /// <value>
        /// The prourl.
        /// </value>
        [JsonProperty("prourl")]
        public string Prourl { get; set; }

        /// <summary>
        /// Gets or sets the short URL.
        /// </summary>
        /// <value>
        /// The short URL.
        /// </value>
        [JsonProperty("shorturl")]
        public string ShortUrl { get; set; }

        /// <summary>
        /// Gets or sets the share URL.
        /// </summary>
        /// <value>
        /// The share URL.
        /// </value>
        [JsonProperty("shareurl")]
        public string ShareUrl { get; set; }

        /// <summary>
        /// Gets or sets the playlist add date.
        /// </summary>
        /// <value>
        /// The playlist add date.
        /// </value>
        [JsonProperty("playlistadddate")]
        public string PlaylistAddDate { get; set; }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>
        /// The position.
        /// </value>
        [JsonProperty("position")]
        public string Position { get; set; }
    }
}
