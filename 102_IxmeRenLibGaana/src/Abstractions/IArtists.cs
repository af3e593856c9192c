/*
 * Declares an asynchronous contract that returns a list of Artist models.
 */
using IxmeRen.Lib.Gaana.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace IxmeRen.Lib.Gaana.Abstractions;

public interface IArtists
{
    Task<List<Artist>> GetArtists();
}
