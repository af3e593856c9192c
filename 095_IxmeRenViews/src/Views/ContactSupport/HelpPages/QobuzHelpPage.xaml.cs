/*
 * Builds a help page of numbered steps for using Qobuz in DJUCED by filling three XAML-defined
 * stack panels. The constructor first calls InitializeComponent to resolve the panel fields by
 * name. It then passes a list of HyperlinkContent pieces for each panel to one HyperlinkHelper and
 * adds the result to that panel.
 */
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.MessageBoxManager.Models;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class QobuzHelpPage : NavigationBackFaqControl
{       
    /// <summary>
    /// Set only by InitializeComponent's name lookup, so these fields are null until it runs.
    /// </summary>
    internal StackPanel FirstPanel;        
    internal StackPanel SecondPanel;                    
    internal StackPanel ThirdPanel;                
        
    public QobuzHelpPage()
    {
        InitializeComponent();
        
        var hyperLinkHelper = new HyperlinkHelper();
        
        this.FirstPanel.Children.Add(hyperLinkHelper.Build(new List<HyperlinkContent>
        {
            new HyperlinkContent
            {
                Alias = "1. In IxmeRen please transfer tracks from your source service to Qobuz  ",
            },
            new HyperlinkContent
            {
                Alias = "\r\n  ( you can sign up for free here: ",
            },
            new HyperlinkContent
            {
                Alias = "www.qobuz.com",
                Url = "https://www.qobuz.com/",
            },
            new HyperlinkContent
            {
                Alias = " ).",
            },
            new HyperlinkContent
            {
                Alias = "\r\n2. Then inside DJUCED program click “Settings” icon on top right  ",
            },
        }));
        
        this.SecondPanel.Children.Add(hyperLinkHelper.Build(new List<HyperlinkContent>
        {
            new HyperlinkContent
            {
                Alias = "3. Inside DJUCED settings choose “Connect”, enter your Qobuz credentials.  ",
            },
        }));
        
        this.ThirdPanel.Children.Add(hyperLinkHelper.Build(new List<HyperlinkContent>
        {
            new HyperlinkContent
            {
                Alias = "4. Then inside DJUCED you can access Qobuz library via: Library->Qobuz  ",
            },
        }));
    }

    /// <summary>
    /// With loadXaml false, no XAML is loaded, but the panels are still looked up in any existing
    /// name scope. If there is no name scope, the ?. calls leave the fields null, and the
    /// constructor then throws when it reaches .Children.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        FirstPanel = this.FindNameScope()?.Find<StackPanel>("FirstPanel");
        SecondPanel = this.FindNameScope()?.Find<StackPanel>("SecondPanel");
        ThirdPanel = this.FindNameScope()?.Find<StackPanel>("ThirdPanel");
    }
}
