/*
 * Response envelopes. The generic one has a result typed by T. The other one's Result keeps the
 * auth strings inside Data wrappers and holds playlists, releases, tracks and search items as
 * untyped Newtonsoft JSON to be read later.
 */
using Newtonsoft.Json.Linq;

namespace Zvooq
{
    internal class ZvoogResponse<T>
    {
        public T result { get; set; }
    }
    
    internal class ZvoogResponse
    {
        public Result result { get; set; }
        /// <summary>
        /// Declared as object, so errors of any JSON shape can be held here.
        /// </summary>
        public object errors { get; set; }
    }

    internal class Result
    {
        public bool success { get; set; }
        public Data<string> auth { get; set; }
        public Data<string> sauth { get; set; }
        public JObject playlists { get; set; }
        public Search search { get; set; }
        public JObject releases { get; set; }
        public JObject tracks { get; set; }
    }
    
    public class Search
    {
        public Tracks tracks { get; set; }
    }

    public class Tracks
    {
        public JArray items { get; set; }
    }

    internal class Data<T>
    {
        public T value { get; set; }
    }
}
