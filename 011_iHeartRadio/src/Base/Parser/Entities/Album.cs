/*
 * Holds one album in the service-neutral entity model, with its own metadata and arrays of its
 * tracks, photos and artists.
 */
using System;
using Base.Parser.Entities.Basic;

namespace Base.Parser.Entities
{
    public class Album
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CreateDate and Duration are nullable, so an album with no known date or length leaves
        /// them null instead of a default value.
        /// </summary>
        public DateTime? CreateDate { get; set; }
        public TimeSpan? Duration { get; set; }
        public string? Description { get; set; }
        /// <summary>
        /// Artist is a single name as text, while Artists holds Artist objects; nothing here keeps
        /// the two in step.
        /// </summary>
        public string? Artist { get; set; }
        public string? Url { get; set; }
        public Track[] Tracks { get; set; }
        public Photo[] Photos { get; set; }
        public Artist[] Artists { get; set; }
    }
}
