/*
 * Builds a help page with tips for moving songs and playlists to YouTube. The XAML is loaded
 * first, and then text built by `HyperlinkHelper` is added to the named `StackPanel`. An `Image`
 * is added between two blocks of text. All content is added once, in the constructor.
 */
using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;

namespace IxmeRen.Views.Views.Help;

public class YoutubeHelpPage : NavigationBackFaqControl
{
    /// <summary>
    /// Set by `InitializeComponent` from the loaded XAML's name scope. It is null if the XAML was
    /// not loaded or has no element named `MainPanel`.
    /// </summary>
    internal StackPanel MainPanel;

    public YoutubeHelpPage()
    {
        // This must run before the lookup below, because the panel exists only after the XAML is
        // loaded.
        InitializeComponent();

        // One helper instance builds both text blocks.
        var helper = new HyperlinkHelper();
        // The `!` only silences the compiler. If no element is named `MainPanel`, the `Children`
        // calls below throw.
        var mainPanel = this.Find<StackPanel>(nameof(MainPanel))!;
        mainPanel.Children.Add(helper.Build(new List<HyperlinkContent>()
        {
            new HyperlinkContent()
            {
                // Each `Alias` carries its own line breaks and spacing. The two trailing
                // `NewLine`s leave a blank line before the next paragraph.
                Alias = "If you transfer a large number of songs to YouTube, then it will most likely take a long time,"+
                        Environment.NewLine+
                        "as the selected songs are transferred to the \"Liked Songs\". You can transfer these songs "+
                        Environment.NewLine+"using playlist transfer - this way the transfer will be much faster."+
                        Environment.NewLine + Environment.NewLine,
            },
            new HyperlinkContent()
            {
                Alias="If playlists didn't transfer to YouTube account, please ensure:"+
                      Environment.NewLine+"You have "
            },
            new HyperlinkContent()
            {
                Alias = "Youtube Channel created."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine+"To create channel, please visit "
            },
            new HyperlinkContent()
            {
                Alias = "YouTube",
                Url = "https://www.youtube.com/"
            },
            new HyperlinkContent()
            {
                Alias = " and click on button 'Create a channel' like on the screenshot:"
            }
        }));
        mainPanel.Children.Add(new Image());
        mainPanel.Children.Add(helper.Build(new List<HyperlinkContent>()
        {
            new HyperlinkContent()
            {
                // The leading `NewLine` starts this text on a new line after the image.
                Alias = Environment.NewLine+"Then try to log in YouTube inside IxmeRen again."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" +
                        Environment.NewLine + "\t1. Please disable firewall temporarily "
            },
            new HyperlinkContent()
            {
                Url =
                    "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "\t2. Please disable proxy temporarily "
            },
            new HyperlinkContent()
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        }));
    }

    /// <summary>
    /// With `loadXaml` false, no XAML is loaded. The name-scope lookup can then give null, leaving
    /// `MainPanel` null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        MainPanel = this.FindNameScope()?.Find<StackPanel>("MainPanel");
    }
}
