using System.Threading.Tasks;

namespace IxmeRen.Abstractions.Interfaces;

/// <summary>
/// A video service whose page, given by its address, names a movie or a show.
/// </summary>
public interface IMovieService
{
    Task<string> GetMovieTitleByAddress(string address);
}
