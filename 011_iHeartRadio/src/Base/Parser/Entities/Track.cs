/*
 * Holds one track in the service-neutral model: its ids and names, its length and position, a
 * cover photo and an optional data stream.
 */
using System;
using System.IO;
using Base.Parser.Entities.Basic;

namespace Base.Parser.Entities
{
    public class Track
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a track can exist with no content attached.
        /// </summary>
        public Stream? Stream { get; set; }
        /// <summary>
        /// Artist and Album here are plain names, not the entity classes that share those names.
        /// </summary>
        public string Artist { get; set; }
        public string Album { get; set; }
        public TimeSpan Duration { get; set; }
        public int TrackNumber { get; set; }
        public Photo Photo { get; set; }
    }
}
