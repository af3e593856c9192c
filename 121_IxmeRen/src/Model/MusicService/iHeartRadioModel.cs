/*
 * Serves playlists, albums, artists and favourites from an IHeartRadioParserV2 client, mapping its
 * items to IxmeRen types that carry little more than names and ids. Playlists and albums both come
 * from Client.GetAlbums, so the same source entries appear in both shapes. Authentication is
 * judged only by whether the client holds an AutificationOption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeRen.Model.MusicService
{
    public class iHeartRadioModel : MusicServiceBase
    {
        public override async Task<List<IxmeRenPlayList>> GetPlaylists()
        {
            // Each source album becomes a playlist that keeps its description, with tracks
            // carrying only id and title.
            return (await Client.GetAlbums().ConfigureAwait(false)).Select(x => new IxmeRenPlayList(x.Name, x.Id, x.Tracks.Select(a => new IxmeRenSimpleTrack() { Id = a.Id, Title = a.Name }).ToList()) { Description = x.Description}).ToList();
        }

        public override async Task<List<IxmeRenAlbum>> GetAlbums()
        {
            return (await Client.GetAlbums().ConfigureAwait(false)).Select(x => new IxmeRenAlbum() { Title = x.Name, Id = x.Id, AllTracks = x.Tracks.Select(a => new IxmeRenSimpleTrack() { Id = a.Id, Title = a.Name }).ToList() }).ToList();
        }

        public override async Task<List<IxmeRenArtist>> GetArtists()
        {
            return (await Client.GetArtistsFromLibrary().ConfigureAwait(false)).Select(x => new IxmeRenArtist() { Title = x.Name, Id = x.Id }).ToList();
        }

        public override async Task<List<IxmeRenSimpleTrack>> GetFavorites()
        {
            return (await Client.GetTracksFromLibrary()).Select(x => new IxmeRenSimpleTrack() { Title = x.Name, Id = x.Id }).ToList();
        }

        /// <summary>
        /// True once the client has any AutificationOption set, with no further check.
        /// </summary>
        public override bool IsAuthenticated() => Client.AutificationOption != null;

        /// <summary>
        /// Settable so another client instance can be supplied in place of the default one.
        /// </summary>
        public iHeartRadio.Parser.Logic.IHeartRadioParserV2 Client { get; set; } = new iHeartRadio.Parser.Logic.IHeartRadioParserV2();
    }
}
