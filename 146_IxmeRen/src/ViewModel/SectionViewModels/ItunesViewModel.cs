/*
 * Loads iTunes XML library exports as playlists. RunAuthentication lets the user pick one or more
 * XML files on the main thread and parses each with TunesLibrary. Every parsed playlist becomes a
 * PlayListUiItem whose tracks are SimpleTrack copies of its items, and it is added to MediaItems
 * on the main thread. A failing file is reported in a message box and the loop moves on to the
 * next file. DoOpen does the same for a single given path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Forms;
using AmazonMusic;
using CefSharp;
using CefSharp.Wpf;
using GalaSoft.MvvmLight.Threading;
using IxmeRen.Data.Api;
using IxmeRen.Data.Model;
using IxmeRen.Helper.ITunes;
using IxmeRen.Model;
using IxmeRen.Properties;
using IxmeRen.ViewModel.Base;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class ItunesViewModel : SectionViewModelBase
    {

        public ItunesViewModel(MainViewModel m) : base(m)
        {
            Title = "iTunes";
            LoadBT = "Add file";
            SourceType = Enum.DataSource.Itunes;
            LogoKey = "ItunesLogo";

            AddFileBt = true;
           
        }

        public override async Task<bool> RunAuthentication()
        {
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    dialog.Filter = "eXtensible Markup Language(*.xml)|*.xml";
                    // Several library files can be chosen at once, and each one is parsed on its
                    // own.
                    dialog.Multiselect = true;
                    var result = DialogResult.None;
                    await BeginInvokeOnMainThread(() => { result = dialog.ShowDialog(); });
                    // Cancelling returns false, yet the finally block still navigates home and
                    // runs InitialSetup.
                    if (result != DialogResult.OK)
                        return false;

                    // The try sits inside the loop, so an error in one file shows that file's path
                    // and message, and parsing continues with the next file.
                    for (var i = 0; i < dialog.FileNames.Count(); i++)
                        try
                        {
                            var t = await new TunesLibrary().Parse(dialog.FileNames[i]);
                            foreach (var ppl in t)
                            {
                                var npl = new PlayListUiItem
                                {
                                    Name = ppl.Name,
                                    AllTracks = ppl.Items.Select(v => new SimpleTrack(v)).ToList()
                                };
                                // The add is marshalled to the main thread so the bound collection
                                // only changes there.
                                await BeginInvokeOnMainThread(() => { MediaItems.Add(npl); });
                            }
                        }
                        catch (System.Exception e)
                        {
                            MessageBox.Show(new Form {TopMost = true},
                                @"Something went wrong during opening " + dialog.FileNames[i] + ", " + e.Message);
                        }
                    // Checks the whole collection, so playlists loaded earlier keep this message
                    // from showing.
                    if (MediaItems.Count == 0)
                        MessageBox.Show(new Form {TopMost = true}, @"No playlists found in this xml file");
                    return true;
                }
            }
            catch (Exception e)
            {
                IxmeRenLogin.LogFiles(e);
                MessageBox.Show(new Form {TopMost = true},
                    @"Something went wrong during opening, please contact support@helpdesk.example");
                return false;
            }
            finally
            {
                // Runs after success, cancel or failure alike.
                await BeginInvokeOnMainThread(() => { MainViewModel.NavigationService.NavigateTo("HomePage"); });
                
                InitialSetup();
            }
        }

        public override async Task SaveInto(List<PlayListUiItem> items, CancellationToken token)
        {
        }

        /// <summary>
        /// Parses one given file the same way as RunAuthentication but neither navigates nor calls
        /// InitialSetup; because it is async void, callers cannot await it or observe its
        /// exceptions, so failures are caught here.
        /// </summary>
        internal async void DoOpen(string file)
        {
            try
            {
                try
                {
                    var t = await new TunesLibrary().Parse(file);
                    foreach (var ppl in t)
                    {
                        var npl = new PlayListUiItem
                        {
                            Name = ppl.Name,
                            AllTracks = ppl.Items.Select(v => new SimpleTrack(v)).ToList()
                        };
                        await BeginInvokeOnMainThread(() => { MediaItems.Add(npl); });
                    }
                }
                catch (System.Exception e)
                {
                    MessageBox.Show(new Form {TopMost = true}, @"Something went wrong during opening " + file + @", " + e.Message);
                }
            }
            catch (System.Exception ex)
            {
                IxmeRenLogin.LogFiles(ex);
                MessageBox.Show(new Form {TopMost = true},
                    @"Something went wrong during opening, please contact support@helpdesk.example");
            }
        }

        protected override async Task<bool> Worker_Prepare()
        {
            return false;
        }
    }
}
