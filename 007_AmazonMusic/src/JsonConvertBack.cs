/*
 * Defines request bodies that Json.NET writes under the camel-case keys set by each JsonProperty
 * attribute. One is a catalog search built from a query string, and the other is a track lookup
 * built from a list of track IDs. Both derive from AmazonUser. ReportType and ReportCount pair a
 * number and a message with a searching, sending or error tag.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using AmazonMusic.Models;

namespace AmazonMusic
{
    public class GetTenzingServiceExternalV11Search : AmazonUser
    {

        /// <summary>
        /// Builds a boolean query with two clauses: a term clause that requires isMusicSubscription
        /// to be true, and a match clause that passes q through unchanged, so results must satisfy
        /// both.
        /// </summary>
        public GetTenzingServiceExternalV11Search(string q)
        {
            LanguageLocale = "en_US";
            Query = new Query
            {
                Type = "com.amazon.music.search.model#BooleanQuery",
                Must = new List<Must>
                {
                    new Must
                    {
                        Type = "com.amazon.music.search.model#TermQuery",
                        Term = "true",
                        FieldName = "isMusicSubscription"
                    },
                    new Must
                    {
                        Type = "com.amazon.music.search.model#MatchQuery",
                        Query = q
                    }
                }
            };
            ReqContext = new RequestContext { CustomerInitiated = true };
            // Requests at most 30 results labelled catalog_tracks, each returning the default
            // fields plus subscription and prime status.
            ResultSpecs = new List<ResultSpec>
            {
                new ResultSpec
                {
                    Label = "catalog_tracks",
                    MaxResults = 30,
                    DocumentSpecs = new List<DocumentSpec>
                    {
                        new DocumentSpec
                        {
                            Fields = new List<string>
                            {
                                "__DEFAULT",
                                "isMusicSubscription",
                                "primeStatus"
                            },
                            Type = "catalog_track"
                        }
                    }
                }
            };


        }
        /// <summary>
        /// This property is static and read-only, so every search body reports the same
        /// MusicTerritory value.
        /// </summary>
        [JsonProperty("musicTerritory")]
        public static string NewMusicTerritory { get { return MusicTerritory; } }

        [JsonProperty("languageLocale")]
        public string LanguageLocale { get; set; }

        [JsonProperty("query")]
        public Query Query { get; set; }

        [JsonProperty("requestContext")]
        public RequestContext ReqContext { get; set; }

        [JsonProperty("resultSpecs")]
        public List<ResultSpec> ResultSpecs { get; set; }
    }


    public class GetTracksById : AmazonUser
    {
        /// <summary>
        /// Keeps a reference to the caller's list rather than copying it, so edits to that list
        /// before serialization change the body.
        /// </summary>
        public GetTracksById(List<string> trackIdList)
        {
            TrackIdList = trackIdList;
            // The fixed attribute list limits each returned track to its ID, title, album and
            // artist.
            AttributeList = new List<string>()
            {
                "objectId",
                "title",
                "albumName",
                "artistName"
            };
        }

        [JsonProperty("attributeList")]
        public List<string> AttributeList { get; set; }

        [JsonProperty("trackIdList")]
        public List<string> TrackIdList { get; set; }
    }

    public enum ReportType
    {
        Searching,
        Sending,
        Error
    }

    public class ReportCount
    {
        public ReportCount(int index, string message, ReportType type)
        {
            Index = index;
            Message = message;
            Type = type;
        }

        public ReportType Type { get; set; }

        public int Index { get; set; }

        public String Message { get; set; }

    }
}
