/*
 * Presents a CSV file as a playlist source. The user picks a .csv file, its rows are loaded into a
 * four-column table exposed through Table, and those rows become one playlist added to MediaItems.
 * RunAuthentication shows an OpenFileDialog on the main thread and stores the chosen path in
 * Title2 before calling OpenFile, which reads Title2, so the path must be set first. OpenFile,
 * SaveInto and SaveToCsvFile share one field layout: track id, track name, artist and album.
 * SaveInto writes the selected playlists back out as CSV, either to one chosen file or to a folder
 * with one file per playlist.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using AmazonMusic;
using CefSharp;
using CefSharp.Wpf;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using IxmeRen.Data.Api;
using IxmeRen.Data.Db;
using IxmeRen.Data.Model;
using IxmeRen.Model;
using IxmeRen.Properties;
using IxmeRen.ViewModel.Base;
using PlayList = IxmeRen.Data.Model.PlayList;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class CsvViewModel : SectionViewModelBase
    {
        /// <summary>
        /// Backing field for Title2, the path of the loaded CSV file; an empty value means no file
        /// is loaded.
        /// </summary>
        private string _title;
        private bool _switchButton;
        private DataView _table;

        #region Public properties

        /// <summary>
        /// Holds the open dialog only while the using block in RunAuthentication runs; after that
        /// block it refers to a disposed instance.
        /// </summary>
        public OpenFileDialog Dialog;
        #endregion

        #region constructor

        public CsvViewModel(MainViewModel m) : base(m)
        {
            _title = string.Empty;
            Title = "Csv";
            LoadBT = "Add file";
            SourceType = Enum.DataSource.Csv;
            LogoKey = "CsvLogo";
            Open = new RelayCommand(DoOpen);
            Clear = new RelayCommand(DoClear);
            Ok = new RelayCommand(DoOk);
            // Registers a search task labelled Save for this source in the inherited SearchMetods
            // list, with Worker_Search as its handler.
            SearchMetods.Add(new SimpleSearchTask("Save", SourceType,Worker_Search,true));
            AddFileBt = true;

        }

        public RelayCommand Open { get; set; }

        #endregion
        public RelayCommand Ok { get; set; }

        public RelayCommand Clear { get; set; }

        #region Binding propery

        /// <summary>
        /// True while no file path is set, so the add button shows only before a file is loaded;
        /// the Title2 setter raises this property's change notice.
        /// </summary>
        public bool AddBVisibility
        {
            get
            {
                if (string.IsNullOrEmpty(Title2))
                    return true;
                return false;
            }
        }
        
        public bool SwitchButton
        {
            get => _switchButton;
            // Every assignment, even of the same value, reloads the file named by Title2 through
            // OpenFile before bindings are notified.
            set
            {
                _switchButton = value;
                OpenFile();
                RaisePropertyChanged();
            }
        }

        public string Title2
        {
            get => _title;
            set
            {
                _title = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(AddBVisibility));
            }
        }


        public DataView Table
        {
            get => _table;
            set
            {
                _table = value;
                RaisePropertyChanged();
            }
        }

        #endregion

        /// <summary>
        /// Forgets the loaded path and shows an empty table; playlists already added to MediaItems
        /// stay.
        /// </summary>
        private void DoClear()
        {
            Title2 = string.Empty;
            Table = new DataView();

        }
        private void DoOpen()
        {
           DoOpen(null);
        }

        private void DoOk()
        {

        }
        #region Override

        public override async Task<bool> RunAuthentication()
        {
            // Marks this section as the one awaiting login in the main view model before the page
            // changes.
            MainViewModel.NeedLogin = this;
            await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
            try
            {

                // The dialog lives in the public Dialog field for the length of this block and is
                // disposed at its end.
                using (Dialog = new OpenFileDialog())
                {
                    Dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    Dialog.Filter = "(*.csv)|*.csv";
                    // The dialog is shown inside a main-thread call; on OK the path is stored
                    // before OpenFile runs, because OpenFile reads Title2.
                    await BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            if (Dialog.ShowDialog() == DialogResult.OK)
                            {
                                Title2 = Dialog.FileName;
                                OpenFile();
                            }
                        }
                        catch (System.Exception)
                        {
                            throw;
                        }


                    });
                }

                // Returns true even when the user cancels the dialog; only an exception leads to
                // false.
                return true;
            }
            catch (System.Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                MessageBox.Show(new Form() { TopMost = true }, "Something went wrong during opening, please contact support@helpdesk.example");
                return false;
            }
            finally
            {
                // Runs on every exit path, including the false return, so the home page and
                // InitialSetup follow each attempt.
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });

                InitialSetup();
            }
        }


        public void DoOpen(string path = null)
        {
        }

        private void OpenFile()
        {
            var t = new DataTable();
            List<SimpleTrack> list = null;

            try
            {
                // Any failure while reading or splitting, such as an empty path or a missing file,
                // is swallowed by the catch below, leaving t with whatever columns and rows were
                // built so far.
                var lines = File.ReadAllLines(Title2, Encoding.UTF8);
                // A header is detected by the text Track ID anywhere in the first line; without
                // it, every line is treated as data and split on commas.
                var alter = lines.FirstOrDefault().Contains("Track ID");
                // Takes the delimiter from index 8 of the header, which is the character right
                // after Track ID when the header starts with it: for Track ID;Track Name;Artist
                // Name;Album Name, dm becomes ';'.
                var dm = alter ? lines.FirstOrDefault()[8] : ',';
                t.Columns.Add("Track ID", typeof(string));
                t.Columns.Add("Track Name", typeof(string));
                t.Columns.Add("Artist Name", typeof(string));
                t.Columns.Add("Album Name", typeof(string));
                // Each line is split on dm and cut to at most four values, so extra fields are
                // dropped; for a;b with delimiter ';', the row gets a and b and the last two
                // columns are left unset.
                foreach (var s in lines.Skip(alter ? 1 : 0).ToList())
                    t.Rows.Add(s?.Split(dm)?.Take(4)?.ToArray());
                if (t.Rows.Count < 1) MessageBox.Show(new Form() { TopMost = true}, "No playlists found in this Csv file.\nTop row must be *Track ID,Track Name,Artist Name,Album Name*, \nand the data below should be placed in accordance with the top row (track id  may be blank)");
            }
            catch (Exception)
            {
                // ignored
            }

           
           // The view is published even when reading failed, so the grid always reflects this
           // attempt.
           Table = t.DefaultView;
            try
            {
               

                try
                {
                    // Builds one SimpleTrack per table row; a failure here is reported and leaves
                    // list null, and the null-conditional comparison below is then false, so
                    // processing continues.
                    list = Table.ToTable().Rows.Cast<DataRow>().Select(row => new SimpleTrack(row)).ToList();
                }
                catch (Exception)
                {
                    MessageBox.Show(new Form {TopMost = true}, "Something went wrong during opening.\nTop row must be *Track ID,Track Name,Artist Name,Album Name*,\nand the data below should be placed in accordance with the top row (track id  may be blank)" + Title2);
                }

                if (list?.Count < 1)
                {
                    MessageBox.Show(new Form { TopMost = true }, "No playlists found in this Csv file.\nTop row must be *Track ID,Track Name,Artist Name,Album Name*, \nand the data below should be placed in accordance with the top row (track id  may be blank)");
                    return;
                }

                // The whole file becomes a single playlist named by its full path.
                MediaItems.Add(new PlayListUiItem
                {
                    Name = Title2,
                    AllTracks = list?.ToList()
                });
                if (MediaItems.Count == 0)
                    MessageBox.Show(new Form {TopMost = true}, "No playlists found in this Csv file");
                InitialSetup();
                // Navigation is queued to the main thread without awaiting, so OpenFile returns
                // before it happens.
                BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
            }
            catch (System.Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                MessageBox.Show(new Form {TopMost = true},
                    "Something went wrong during opening, please contact support@helpdesk.example");
            }
        }

        public override async Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
            try
            {
                var secelctedItems = items??items.ToList();
                // Any count other than one, zero included, asks for a folder and writes each
                // selected playlist to its own file; exactly one item asks for a single file name
                // instead.
                if (secelctedItems.Count() != 1)
                {
                    using (var folderBrowserDialog = new FolderBrowserDialog())
                    {
                       if ( folderBrowserDialog.ShowDialog() != DialogResult.OK) return;
                        foreach (var i in secelctedItems.ToList())
                        {
                            // File names come from the playlist name with spaces, dots, colons and
                            // slashes turned into underscores: My Mix: 2.0 becomes
                            // My_Mix__2_0.csv.
                            if (i.IsSelected)
                                SaveToCsvFile(i.AllTracks,
                                    Path.Combine(folderBrowserDialog.SelectedPath,
                                        i.Name.Replace(' ', '_').Replace('.', '_').Replace(":", "_").Replace("/", "_") +
                                        ".csv"));
                        }

                    }
                }
                else
                {
                    using (var dialog = new SaveFileDialog())
                    {
                        dialog.Filter = "Comma Separated Values(*.csv)|*.csv";
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        dialog.FileName = @"ixmeren-.csv";
                        DialogResult result = DialogResult.None;
                        // Only the dialog call runs on the main thread; its result is copied into
                        // a local so it can be checked after the await.
                        await BeginInvokeOnMainThread(() =>
                        {
                            result = dialog.ShowDialog();
                           
                        });
                        if (result != DialogResult.OK) return;
                        // Every selected item is written to the same chosen path.
                        foreach (var i in secelctedItems.ToList())
                        {
                            if(i.IsSelected)
                                SaveToCsvFile(i.AllTracks, dialog.FileName);
                        }
                            
                    }
                }
            }
            catch (System.Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                MessageBox.Show(new Form {TopMost = true}, Resources.Something_went_wrong);
            }
        }

        /// <summary>
        /// Writes a header and then one comma-separated line per track in the order id, name,
        /// artist, album, which matches the columns OpenFile reads back.
        /// </summary>
        private void SaveToCsvFile(IEnumerable<SimpleTrack> entries, string filenamne)
        {
            try
            {
                var i = 0;
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("Track ID,Track Name,Artist Name,Album Name");
                foreach (var cd in entries)
                {
                    var id = cd.Id;
                    // Commas inside name, album and artist are replaced by || so each line splits
                    // into exactly four fields; the id is written unchanged.
                    var name = cd.Track.Replace(",", "||");
                    var collection = cd.Album.Replace(",", "||");
                    var arist = cd.Artist.Replace(",", "||");
                    var data = id + "," + name + "," + arist + "," + collection;
                    stringBuilder.AppendLine(data);
                    i++;
                    // Without a license the loop stops once ten tracks are written: i reaches 10
                    // right after the tenth append, so the file holds the header plus ten tracks.
                    if (i >= 10 && !IxmeRenLogin.IsLicensed)
                    {
                        // The notice is posted through the dispatcher so it appears on the UI
                        // thread, whichever thread this method runs on.
                        DispatcherHelper.CheckBeginInvokeOnUI( () =>
                        {
                            MessageBox.Show(new Form { TopMost = true }, "Unregistered limited version, only 10 songs");
                        });

                        break;
                    }
                }

                // The text is written only after the loop, as UTF-8, replacing any existing file
                // at that path.
                File.WriteAllText(filenamne, stringBuilder.ToString(), Encoding.UTF8);
            }
            catch (System.Exception exception)
            {
                IxmeRenLogin.LogFiles(exception);
                MessageBox.Show(new Form {TopMost = true}, Resources.Something_went_wrong);
            }
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }
        #endregion
    }
}
