/*
 * Scans a folder tree for MP3 files and shows them in four tabs: one "All" playlist, albums,
 * artists and single tracks. When the service is selected, the view navigates home and loads from
 * the user's Music folder automatically. The "Load More" item on any tab instead asks the user to
 * pick a folder. Each file becomes a Track, then an IxmeRenSimpleTrack, and the tracks are grouped
 * by album and by artist. The results are appended on the main thread to tabs found by their style
 * key, so the four tabs built in the constructor must keep distinct styles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ATL;
using IxmeRen.Data.Api;
using IxmeRen.Enum;
using IxmeRen.Lib.MessageBoxData;
using IxmeRen.Model;
using IxmeRen.Model.MusicService;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class GrooveMusicViewModel : SectionViewModelBase
    {
        #region Properties and Variables

        #endregion

        #region GENERAL

        public GrooveMusicViewModel(MainViewModelBase m) : base(m)
        {
            Title = "Groove Music";
            RegState = RegistrationState.Unlogged;
            SourceType = DataSource.GrooveMusic;
            LogoKey = LogoStyleKey.GrooveLogo;
            CurrentVMType = VmType.Service;

            // Shared by the playlists and albums tabs, so both get the same "Open" command; the
            // artists and tracks tabs get empty command lists.
            var tabplaylist = new List<Command_TaskItem>
            {
                new Command_TaskItem("Open", Command_OpenPlaylist)
            };

            // Only the tracks tab receives this context menu.
            var contexttrackmenu = new List<CommandTrack_TaskItem>
            {
                new CommandTrack_TaskItem("View on YouTube", CommandTrack_Open)
            };

            Model = new GrooveModel();

            // Every tab uses InitialUpdate as its "Load More" action, so loading from any tab
            // fills the albums, artists and tracks tabs together.
            var tab0 = new TabViewModelBase(m, TabsKey.Playlists.ToString(), LwTabStyleKey.ItemStylePlaylists,
                new List<TaskBase_TaskItem>(), tabplaylist,
                new Initial_TaskItem("Load More", InitialUpdate),
                new List<CommandTrack_TaskItem>(), null);
            var tab1 = new TabViewModelBase(m, TabsKey.Albums, LwTabStyleKey.ItemStyleAlbum,
                new List<TaskBase_TaskItem>(), tabplaylist,
                new Initial_TaskItem("Load More", InitialUpdate),
                new List<CommandTrack_TaskItem>(), null);
            var tab2 = new TabViewModelBase(m, TabsKey.Artists,
                LwTabStyleKey.ItemStyleArtist, new List<TaskBase_TaskItem>(),
                new List<Command_TaskItem>(), new Initial_TaskItem("Load More", InitialUpdate),
                new List<CommandTrack_TaskItem>(), null);
            var tab3 = new TabViewModelBase(m, TabsKey.Tracks, LwTabStyleKey.ItemStyleTrack,
                new List<TaskBase_TaskItem>(), new List<Command_TaskItem>(), new Initial_TaskItem("Load More", InitialUpdate),
                contexttrackmenu, null);
            Tabs.Add(tab0);
            Tabs.Add(tab1);
            Tabs.Add(tab2);
            Tabs.Add(tab3);
        }

        /// <summary>
        /// Passes arg on as loadRequired, so true opens the folder dialog. Returns true at once
        /// without waiting for the queued load to finish.
        /// </summary>
        private Task<bool> InitialUpdate(bool arg) // click to local collection
        {
            LoadLocalItems(arg);
            return Task.FromResult(true);
        }

        public void LoadLocalItems(bool loadRequired = false)
        {
            BeginInvokeOnMainThread(async () =>
            {
                // Case-insensitive match on the full path: at least one character, then any
                // character, then "MP3" at the end, so "song.mp3" and "a/B.Mp3" both match.
                var filter = @"(?i)^.+(.MP3)$";
                string selectedPath = string.Empty;

                // loadRequired false is the automatic path and always reads the Music special
                // folder.
                if (!loadRequired) // automatic loading
                {
                    selectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                }
                else
                {
                    using (var open = new FolderBrowserDialog())
                    {
                        open.Description = "Please select folder with your local music files";
                        // Cancelling the dialog ends the load with nothing added and no message.
                        var result = open.ShowDialog();
                        if (result != DialogResult.OK)
                            return;
                        selectedPath = open.SelectedPath;
                    }
                }

                // The automatic path only loads when the selected tab is still null or empty; the
                // null test comes first, so Count is never read on null. An explicit load always
                // goes ahead, even if the tabs already hold items.
                if ((loadRequired == false && SelectedTab.MediaItems == null) ||
                    (loadRequired == false && SelectedTab.MediaItems.Count == 0) ||
                    loadRequired)
                {
                    List<Track> di;
                    try
                    {
                        // Recurses through all subfolders. Any exception, such as an unreadable
                        // folder, aborts the whole load after logging it and showing its message,
                        // so no partial results are added.
                        di = Directory.GetFiles(selectedPath, "*", SearchOption.AllDirectories)
                            .Where(file => Regex.IsMatch(file, filter)).Select(y => new Track(y)).ToList();
                    }
                    catch (Exception e)
                    {
                        IxmeRenLogin.LogFiles(e);
                        ShowMessage(e.Message, AmRoMessageBoxIcon.Error);
                        return;
                    }
                    var trackst = di.Select(v => new IxmeRenSimpleTrack(v)).ToList();
                    var playlist = IxmeRenPlayList.GetIxmeRenPlayList("All", "", trackst, DataSource.Csv, trackst);

                    // Tracks with a null or empty album are left out. Grouping uses the exact
                    // album string, so three tracks tagged "X" become one IxmeRenAlbum holding
                    // those 3 tracks.
                    var albums = trackst.Where(x => !string.IsNullOrEmpty(x.Album))
                        .GroupBy(x => x.Album)
                        .ToDictionary(x => x.Key, x => x.ToList())
                        .Select(x => new IxmeRenAlbum()
                        {
                            Title = x.Key,
                            AllTracks = x.Value
                        }).ToList();

                    // Same grouping as albums, keyed by artist. Tracks without an artist appear
                    // only in the playlist and tracks tabs.
                    var artists = trackst.Where(x => !string.IsNullOrEmpty(x.Artist))
                        .GroupBy(x => x.Artist)
                        .ToDictionary(x => x.Key, x => x.ToList())
                        .Select(x => new IxmeRenArtist()
                        {
                            Title = x.Key,
                            AllTracks = x.Value
                        }).ToList();

                    // The playlist is added only when the selected tab is the playlists tab.
                    // Albums, artists and tracks always go to their own tabs, whichever tab is
                    // selected.
                    BeginInvokeOnMainThread(() =>
                    {
                        if (SelectedTab.Lwstyle == LwTabStyleKey.ItemStylePlaylists)
                        {
                            SelectedTab.MediaItems.Add(playlist);
                        }

                        foreach (var a in albums)
                        {
                            // First throws if no tab has this style. The lookup repeats for every
                            // item added.
                            Tabs.First(x => x.Lwstyle == LwTabStyleKey.ItemStyleAlbum).MediaItems
                                .Add(a);
                        }

                        foreach (var a in artists)
                        {
                            Tabs.First(x => x.Lwstyle == LwTabStyleKey.ItemStyleArtist).MediaItems
                                .Add(a);
                        }

                        foreach (var a in trackst)
                        {
                            Tabs.First(x => x.Lwstyle == LwTabStyleKey.ItemStyleTrack).MediaItems
                                .Add(a);
                        }
                    });
                }
            });
        }

        #endregion

        #region AUTHORIZATION

        /// <summary>
        /// Navigates home first, then queues the automatic Music-folder load and Initial_Setup on
        /// the main thread. Returns true without waiting for that work.
        /// </summary>
        public override Task<bool> IsServiceSelectedAsync()
        {
            MainViewModel.NavigationService.NavigateTo("HomePage");

            BeginInvokeOnMainThread(async () =>
            {
                MainViewModel.Loading = true;
                try
                {
                    LoadLocalItems();
                }
                catch (Exception e)
                {
                    IxmeRenLogin.LogFiles(e);
                    ShowMessage(e.Message, AmRoMessageBoxIcon.Error);
                }

                Initial_Setup();
            });

            return Task.FromResult(true);
        }

        #endregion
    }
}
