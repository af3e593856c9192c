/*
 * Fills a help page with troubleshooting text and links. The XAML layout is loaded first, and then
 * three children are appended to its panel in order: a block built from a list of text and link
 * entries, an empty image, and a second block built the same way. Each HyperlinkContent with an
 * Alias and no Url is plain text, and entries carrying a Url become links.
 */
using Avalonia.Controls;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.Views;
using System;
using System.Collections.Generic;

namespace IxmeRen.Views.Views.Help
{
	public partial class DeezerHelpPage : UserControl
	{
		public DeezerHelpPage()
		{
			// This must run before MainPanel is used, because it loads the layout that provides
			// that named element; the casts below also need MainPanel to be a Panel.
			InitializeComponent();

			// One helper builds both blocks, and each Build call returns a control that is added
			// as its own child.
			var hyperlinkHelper = new Helpers.HyperlinkHelper();
			(MainPanel as Panel).Children.Add(
				hyperlinkHelper.Build(new List<HyperlinkContent>()
				{
					new HyperlinkContent()
						{ Alias = $"If you don’t see your playlists, please ensure:{Environment.NewLine}\t1. Your " },
					new HyperlinkContent()
					{
						Alias = "Deezer profile is public",
						Url = "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics",
					},
					new HyperlinkContent()
						{ Alias = $"{Environment.NewLine}\t2. Your playlists " },
					new HyperlinkContent()
					{
						Alias = "are set to non-collaborative and public",
						Url = "https://support.deezer.com/hc/en-gb/articles/115003746149-Make-playlists-or-edit-an-existing-Deezer-playlist",
					},
					new HyperlinkContent()
						{ Alias = $"{Environment.NewLine}\t3. Uncheck 'Make my profile private' in your Deezer profile settings " },
					new HyperlinkContent()
						{ Url = "https://www.deezer.com/account/share" },
				})
			);

			(MainPanel as Panel).Children.Add(new Image());

			(MainPanel as Panel).Children.Add(
				hyperlinkHelper
					.Build(new List<HyperlinkContent>() {
						new HyperlinkContent
						{
							// Each entry starts with Environment.NewLine, so every message begins
							// on a new line with the platform's line break.
							Alias = $"{Environment.NewLine}Then try to log in Deezer inside IxmeRen again.",
						},
						new HyperlinkContent
						{
							Alias = $"{Environment.NewLine}{Environment.NewLine}On Deezer every playlist has limit of 2000 songs.{Environment.NewLine}if you have more than 2000 songs in the playlist on your source service, that playlist will be split into separate ones.",
						},
						new HyperlinkContent
						{
							Alias = $"{Environment.NewLine}{Environment.NewLine}If playlists don't load at all:{Environment.NewLine}\t1. Please disable firewall temporarily ",
						},
						new HyperlinkContent
						{
							Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505",
						},
						new HyperlinkContent
						{
							Alias = $"{Environment.NewLine}\t2. Please disable proxy temporarily ",
						},
						new HyperlinkContent
						{
							Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently",
						},
					})
			);
		}
	}
}
