using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.DisneyPlus.Helpers;
using IxmeRen.Lib.DisneyPlus.Models;

namespace IxmeRen.Lib.DisneyPlus;

public class DisneyPlusParser : IMovieService
{
    public async Task<string> GetMovieTitleByAddress(string address)
    {
        var url = new Uri(address);
        
        var segments = url.Segments;

        if (segments.Length > 3)
        {
            string requestType = segments[^3];
            string movieId = segments[^1];
            // https://www.disneyplus.com/movies/thor-ragnarok/4gVRrZqKwL4y

            if (requestType == "movies/")
            {
                var movie = await RestSharpRequest.ApiActionAsync<JsonVideo>(new Uri(Selectors.MovieApiUrl, movieId));
                return movie.MovieTitle;
            }

            if (requestType == "series/")
            {
                var series = await RestSharpRequest.ApiActionAsync<JsonVideo>(new Uri(Selectors.SeriesApiUrl, movieId));
                return series.SeriesTitle;
            }
        }

        throw new WrongUrlException("Url does not have specified format", address);
    }
}
