/*
 * Shows a help page with steps for exporting a "Mixxx" playlist, built as one text entry by a
 * hyperlink helper and added to the page's main panel.
 */
using System;
using Avalonia.Controls;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.Views.Helpers;
using System.Collections.Generic;

namespace IxmeRen.Views.Views.Help
{
    public partial class MixxxHelpPage : UserControl
    {
        public MixxxHelpPage()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which loads the markup that defines MainPanel.
            MainPanel.Children.Add(new HyperlinkHelper()
            .Build(new List<HyperlinkContent>()
            {
                new HyperlinkContent
                {
                    // The doubled Environment.NewLine leaves a blank line under the heading.
                    Alias =   $"	To get \"Mixxx\" playlists:{Environment.NewLine}{Environment.NewLine}" +
                              $"1. Run the \"Mixxx\" app{Environment.NewLine}" +
                              $"2. In left corner open \"Playlists\" tab and select playlist you want to import{Environment.NewLine}" +
                              $"3. Left click on selected playlist and select \"Export Playlist\" and select folder where you want to save playlist."
                }
            }));
        }
    }
}
