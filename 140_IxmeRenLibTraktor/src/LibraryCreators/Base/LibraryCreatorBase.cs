/*
 * Assembles an NmlLibrary with a $ROOT folder holding one playlist node, plus a collection, both
 * filled from the same track list; it can save the library or append tracks later. Subclasses
 * choose how each collection entry is built through GetTrackWithInfo, which every filling path
 * calls.
 */
using System.IO;
using IxmeRen.Lib.Traktor.Models;
using System.Xml.Serialization;
using IxmeRen.Lib.Traktor.Helpers;
using IxmeRen.Lib.Traktor.Constants;

namespace IxmeRen.Lib.Traktor.LibraryCreators.Base
{
    public abstract class LibraryCreatorBase
    {
        /// <summary>
        /// Only the dictionary keys are read here; the hot cue lists reach the output only through
        /// a subclass given the dictionary in its constructor.
        /// </summary>
        public async Task CreateLibrary(string title, Dictionary<Track, List<NmlEntryHotCue>> transferData, string savePath)
        {
            var library = CreateLibraryWithPlaylist(transferData.Select(x => x.Key), title);
            await NmlHelper.SaveFile(savePath, library);
        }

        public NmlLibrary CreateLibraryWithPlaylist(IEnumerable<Track> tracks, string playlistTitle)
        {
            var trackList = tracks.ToList();
            var playlist = new NmlPlaylist { Type = NmlConstants.NmlTypeList };
            var playlists = new NmlPlaylistSection
            {
                Node = new NmlPlaylistsNode
                {
                    Type = NmlConstants.NmlTypeFolder,
                    Name = "$ROOT",
                    SubNodes = new NmlPlaylistsNodeSubNodes
                    {
                        Count = trackList.Count.ToString(),
                        Nodes = [NmlHelper.GetNmlPlaylistsNode(playlistTitle, playlist)]
                    }
                }
            };

            var collection = new NmlCollection();

            // The playlist is already referenced from the node tree, so entries added to it here
            // appear in the returned library.
            FillNmlPlaylist(collection, playlist, trackList);

            return new NmlLibrary { Playlists = playlists, Collection = collection };
        }

        public void AddTracksToCollection(NmlLibrary library, IEnumerable<Track> tracks)
        {
            foreach (var track in tracks)
            {
                if (Path.Exists(track.Path))
                {
                    var trackWithInfo = GetTrackWithInfo(track);
                    // Entries is reassigned on each add, so later tracks in the same call are
                    // checked against earlier ones too. No playlist entry is added here.
                    if (!NmlHelper.IsTrackExistInCollection(library.Collection, trackWithInfo))
                    {
                        library.Collection.Entries = [.. library.Collection.Entries, trackWithInfo];
                    }
                }
            }
        }

        protected abstract NmlCollectionEntry GetTrackWithInfo(Track track);

        public void FillNmlPlaylist(NmlCollection collection, NmlPlaylist playlist, IEnumerable<Track> tracks)
        {
            foreach (var track in tracks)
            {
                if (Path.Exists(track.Path))
                {
                    // Collection and playlist each get one entry per existing track, in the same
                    // order, with no duplicate check.
                    collection.Entries = [.. collection.Entries, GetTrackWithInfo(track)];
                    playlist.Entries = [.. playlist.Entries, NmlHelper.GetNmlPlaylistEntry(track)];
                }
            }
        }

    }
}
