/*
 * User profile reply: lists of followed movies and shows, each item carrying a slug.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.TuneFind.Models.ResponseModels;

public class ProfileResponse
{
    [JsonProperty("following_movies")]
    public List<FollowingItem> FollowingMovies { get; set; }

    [JsonProperty("following_shows")]
    public List<FollowingItem> FollowingShows { get; set; }
}
