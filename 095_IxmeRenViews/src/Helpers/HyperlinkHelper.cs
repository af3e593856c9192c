/*
 * Turns a sequence of alias and URL pairs into a vertical panel whose children are all horizontal
 * rows of Hyperlink controls. Items flow along the current last row, and a line break inside an
 * alias starts a new row. Items without a URL become plain text with an arrow cursor and no
 * underline. Items with neither alias nor URL add nothing.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using IxmeRen.Abstractions.Controls;
using IxmeRen.MessageBoxManager.Models;

namespace IxmeRen.Views.Helpers;

public class HyperlinkHelper
{
    public StackPanel Build(IEnumerable<HyperlinkContent> provider)
    {
        var panel = new StackPanel
        {
            Orientation = Avalonia.Layout.Orientation.Vertical
        };

        foreach (var item in provider)
        {
            // These flags are true when the value is missing, so alias true means no alias text.
            var alias = string.IsNullOrEmpty(item.Alias);
            var url = string.IsNullOrEmpty(item.Url);

            //it is a last simple url bllock simple uri 
            if (alias && url == false)
            {
                // A URL-only item continues the current row, or opens the first one when the panel
                // is still empty.
                var lastControl = panel.Children.LastOrDefault();
                var hyperLink = new Hyperlink
                {
                    Text = item.Url,
                    Url = item.Url
                };
                //just add on last stackpanel_horizontal
                if (lastControl is StackPanel stackPanel)
                {
                    stackPanel.Children.Add(hyperLink);
                }
                else
                {
                    //we need to add a new stackpanel and rely on URL
                    var newStackPanel = new StackPanel
                    {
                        Orientation = Avalonia.Layout.Orientation.Horizontal
                    };
                    newStackPanel.Children.Add(hyperLink);

                    panel.Children.Add(newStackPanel);

                }
                continue;
            }

            if (alias == false)
            {
                // The alias is split on the platform newline, so a one-line alias gives exactly
                // one block.
                var blocks = item.Alias.Split(new[] { System.Environment.NewLine },
                    System.StringSplitOptions.None);

                if (blocks.Length == 1)
                {
                    var hyperlink = new Hyperlink();

                    if (url)
                    {
                        // With no URL the hyperlink is shown as plain text: an arrow cursor and an
                        // empty decoration collection, which removes the underline.
                        hyperlink.Cursor = new Avalonia.Input.Cursor(Avalonia.Input.StandardCursorType.Arrow);
                        hyperlink.TextDecorations = new Avalonia.Media.TextDecorationCollection();
                    }

                    if (false == url)
                        hyperlink.Url = item.Url;

                    // An empty block becomes a newline string, so the control keeps a visible line
                    // height.
                    hyperlink.Text = string.IsNullOrEmpty(blocks.ElementAt(0)) ? System.Environment.NewLine : blocks.ElementAt(0);

                    var lastControl = panel.Children.LastOrDefault();
                    if (lastControl is null)
                    {
                        var stackPanel = new StackPanel
                        {
                            Orientation = Avalonia.Layout.Orientation.Horizontal
                        };
                        stackPanel.Children.Add(hyperlink);

                        panel.Children.Add(stackPanel);
                    }
                    else
                        ((StackPanel)lastControl).Children.Add(hyperlink);
                }
                else
                {
                    // Example: alias "Hello" + newline + "World" after an existing row puts
                    // "Hello" at the end of that row and "World" in a new row.
                    for (var i = 0; i < blocks.Length; i++)
                    {
                        var block = blocks[i];

                        var stackPanel = new StackPanel
                        {
                            Orientation = Avalonia.Layout.Orientation.Horizontal
                        };

                        var hyperlink = new Hyperlink();
                        var lastControl = panel.Children.LastOrDefault();

                        if (url)
                        {
                            hyperlink.Cursor = new Avalonia.Input.Cursor(Avalonia.Input.StandardCursorType.Arrow);
                            hyperlink.TextDecorations = new Avalonia.Media.TextDecorationCollection();
                        }

                        if (false == url)
                            hyperlink.Url = item.Url;

                        if (string.IsNullOrEmpty(block))
                        {
                            hyperlink.Text = System.Environment.NewLine;
                        }
                        else
                        {
                            hyperlink.Text = block;
                        }

                        // Only the first block continues the previous row; every later block, or
                        // the first one when the panel is empty, begins its own row.
                        if (i == 0 && lastControl != null)
                        {
                            (lastControl as StackPanel)!.Children.Add(hyperlink);
                        }
                        else
                        {
                            stackPanel.Children.Add(hyperlink);
                            panel.Children.Add(stackPanel);
                        }
                    }
                }

                continue;
            }
        }

        // Items where both alias and URL are empty fall through both branches without adding
        // anything.
        return panel;
    }
}
