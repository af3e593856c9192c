/*
 * Holds the help and error messages the application shows, each as an ordered sequence of
 * HyperlinkContent segments in which Alias holds display text and Url, when set, holds a link
 * target. Most messages are static fields built once during type initialization, so every caller
 * receives the same array instances. A message is split into several segments wherever part of it
 * is a link. Segments are read in array order, so one segment's text often continues the sentence,
 * parenthesis or numbered step begun in the one before. A few public methods build per-call
 * messages around a service name, and some field initializers call methods of the class or read a
 * private string, which ties them to declaration order.
 */
using System.Collections.Generic;
using IxmeRen.MessageBoxManager.Models;
using System;

namespace IxmeRen.MessageBoxManager.Texts
{
    /// <summary>
    /// Static, so it is never instantiated. Its fields are assigned by static field initializers in
    /// textual order during type initialization, which matters for Base2FaHelpMessage and the two
    /// fields that read it.
    /// </summary>
    public static class MessageBoxText
    {
        /// <summary>
        /// Two text-only segments with no Url anywhere, so nothing in this message is a link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> WynkHelp = new[]
        {
            new HyperlinkContent
            {
                // A question that ends without a NewLine; its answer is the next, separate
                // segment.
                Alias = "Why do playlists take so long to load?"
            },
            new HyperlinkContent
            {
                Alias =
                    "Most likely, there are many playlists in your library, and for Wynk not to perceive our requests as spam, we send them in turn, not in parallel"
            }
        };

        /// <summary>
        /// Step 1 ends in NewLine so that "2. " starts a new line, and the third segment sets both
        /// Alias and Url, so its wording is what carries the link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AIMPHelp = new[]
        {
            new HyperlinkContent()
            {
                // The trailing Environment.NewLine puts the "2. " of the next segment on a fresh
                // line.
                Alias = "1. In IxmeRen please transfer your songs from your source service to M3U." + Environment.NewLine
            },
            new HyperlinkContent()
            {
                Alias = "2. "
            },
            new HyperlinkContent()
            {
                Alias = "Follow this guide to use M3U in AIMP",
                Url = "https://www.aimp.ru/forum/index.php?topic=71792.0"
            }
        };

        /// <summary>
        /// A long explanatory block followed by a segment that sets only Url and leaves Alias
        /// unset, so the link target has no separate caption.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AmazonHelp = new[]
        {
            new HyperlinkContent
            {
                // Environment.NewLine is "\r\n" on Windows and "\n" on Unix-like systems, so the
                // exact characters differ by platform. Each pair of NewLines leaves a blank line
                // between the two advice paragraphs. The block ends with a NewLine so the
                // following link segment starts on its own line.
                Alias = "When many playlists and tracks did not transfer successfully:" + Environment.NewLine + "Try to transfer one playlist at a time( not all ) because sometimes Amazon server lags" + Environment.NewLine + Environment.NewLine +
                        "If you have Amazon Prime and some tracks weren't successfully transferred:" + Environment.NewLine + "When IxmeRen copies tracks from the source service to the destination service, " + Environment.NewLine +
                        "our software tries to match the same songs on the destination service. " + Environment.NewLine + "It's important that those tracks actually exist on the destination service." + Environment.NewLine +
                        "(So if it doesn't match, it won't be transferred)" + Environment.NewLine + Environment.NewLine + "Amazon Music Unlimited offers more songs than Amazon Prime." + Environment.NewLine +
                        "(This is why we match fewer tracks for Amazon Prime accounts than its Amazon Music Unlimited service counterpart):" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Url = "https://www.amazon.com/gp/help/customer/display.html?nodeId=GW3PHAUCZM8L7W9L"
            }
        };

        /// <summary>
        /// The first two segments carry the same text and link target as AmazonHelp. A third
        /// segment appends an extra note, started by two NewLines so it sits below the link after a
        /// blank line.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AmazonHelpMac = new[]
        {
            new HyperlinkContent
            {
                // This is a separate literal from the one in AmazonHelp, so editing one does not
                // change the other.
                Alias = "When many playlists and tracks did not transfer successfully:" + Environment.NewLine + "Try to transfer one playlist at a time( not all ) because sometimes Amazon server lags" + Environment.NewLine + Environment.NewLine +
                        "If you have Amazon Prime and some tracks weren't successfully transferred:" + Environment.NewLine + "When IxmeRen copies tracks from the source service to the destination service, " + Environment.NewLine +
                        "our software tries to match the same songs on the destination service. " + Environment.NewLine + "It's important that those tracks actually exist on the destination service." + Environment.NewLine +
                        "(So if it doesn't match, it won't be transferred)" + Environment.NewLine + Environment.NewLine + "Amazon Music Unlimited offers more songs than Amazon Prime." + Environment.NewLine +
                        "(This is why we match fewer tracks for Amazon Prime accounts than its Amazon Music Unlimited service counterpart):" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Url = "https://www.amazon.com/gp/help/customer/display.html?nodeId=GW3PHAUCZM8L7W9L"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "If you see “Flash Player (IxmeRen Internet plug-in) quit unexpectedly”? Please press \"Ignore\""
            }
        };

        /// <summary>
        /// Step 1 is split around a linked phrase. The first segment opens a parenthesis, the
        /// second is the link, and the third closes the parenthesis and begins step 2, whose
        /// wording is the fourth, linked segment. Reordering these elements would break both the
        /// parentheses and the numbering.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AnghamiHelp = new[]
        {
            new HyperlinkContent()
            {
                // The "( " at the end opens a parenthesis that only the third segment closes,
                // after the linked phrase.
                Alias = "1. In IxmeRen please transfer playlists and tracks from your source service to Spotify( "
            },
            new HyperlinkContent()
            {
                Alias = "sign up for free",
                Url = "https://www.spotify.com"
            },
            new HyperlinkContent
            {
                Alias = " )" + Environment.NewLine + "2. "
            },
            new HyperlinkContent()
            {
                Alias = "Transfer your playlists and tracks from Spotify to Anghami",
                Url = "https://support.anghami.com/hc/en-us/articles/360000688027-How-to-import-your-Spotify-Library-to-Anghami-"
            }
        };

        /// <summary>
        /// An instruction ending in NewLine, a Url-only segment, and a follow-up paragraph. The
        /// paragraph begins with two NewLines so a blank line separates it from the link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AppleMusicHelp = new[]
        {
            new HyperlinkContent
            {
                Alias =
                    "If after transferring your playlists to Apple Music, you don't see that playlists in iTunes app, please sync Apple Music with iTunes:" + Environment.NewLine

            },
            new HyperlinkContent
            {
                Url = "https://support.apple.com/en-us/HT204926"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + Environment.NewLine + "The Apple Music server doesn't always update music library immediately after adding new playlist." + Environment.NewLine + "Sometimes you will need to wait 5-10 minutes to see new playlist in your library."
            }
        };

        /// <summary>
        /// The final segment holds only a period, which closes the sentence begun in the first
        /// segment after the linked phrase in the middle.
        /// </summary>
        public static IEnumerable<HyperlinkContent> BluesoundHelp = new[]
        {
            new HyperlinkContent()
            {
                // Two NewLines separate steps 1 and 2 with a blank line. The closing "Please "
                // leads into the linked phrase in the next segment.
                Alias = "1. In IxmeRen please transfer tracks from your source service to M3U." + Environment.NewLine + Environment.NewLine + "2. Please "
            },
            new HyperlinkContent()
            {
                Alias = "follow this guide to use M3U with Bluesound",
                Url = "https://support1.bluesound.com/hc/en-us/community/posts/360050993073-M3U-Playlists-imported-from-NAS-have-titles-but-are-empty"
            },
            new HyperlinkContent()
            {
                Alias = "."
            }
        };

        /// <summary>
        /// CheckNetMAC, CheckNetWin10 and CheckNetWin7 share the same text segments and differ only
        /// in their Url-only segments. Win10 and Win7 also share the firewall link and differ only
        /// in the proxy link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> CheckNetMAC = new[]
        {
            new HyperlinkContent
            {
                // No line break ends step 1, so the Url-only segment after it follows on the same
                // line. The next text segment starts with NewLine, so step 2 begins a new line.
                Alias = "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS"
            }
        };

        /// <summary>
        /// Same text segments as CheckNetMAC; only the two link segments differ.
        /// </summary>
        public static IEnumerable<HyperlinkContent> CheckNetWin10 = new[]
        {
            new HyperlinkContent
            {
                Alias = "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };

        /// <summary>
        /// Text and firewall link match CheckNetWin10; only the final, proxy link differs.
        /// </summary>
        public static IEnumerable<HyperlinkContent> CheckNetWin7 = new[]
        {
            new HyperlinkContent
            {
                Alias = "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://buy.fineproxy.org/eng/articles/how-to-remove-proxy-settings-in-windows.html"
            }
        };

        /// <summary>
        /// Four segments form one instruction: a heading line, the lead-in "Please uncheck ", the
        /// linked setting name, and a closing phrase ending in NewLine. Only the setting name is
        /// the link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DeezerPrivateProfile = new[]
        {
            new HyperlinkContent
            {
                // Only this heading and the last segment end with NewLine; the middle segments run
                // together on one line.
                Alias = "Unable to load playlists" + Environment.NewLine 
            },
            new HyperlinkContent
            {
                Alias = "Please uncheck "
            },
            new HyperlinkContent
            {
                Alias = "Make my profile private",
                Url = "https://www.deezer.com/account/share"
            },
            new HyperlinkContent
            {
                Alias = " in your Deezer profile settings"  + Environment.NewLine
            }
        };

        /// <summary>
        /// Two numbered conditions, each with its own linked phrase. The text segments between them
        /// start with NewLine so each condition starts a line, and the last segment adds a retry
        /// instruction on its own line.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DeezerCorrectPermission = new[]
        {
            new HyperlinkContent
            {
                // The trailing "1. Your " leads straight into the linked phrase of the next
                // segment, completing condition 1.
                Alias = "Unable to load playlists, please ensure:" + Environment.NewLine + "1. Your " 
            },
            new HyperlinkContent
            {
                Alias = "Deezer profile is public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "2. Your playlists "
            },
            new HyperlinkContent
            {
                Alias = "are set to non-collaborative and public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115003743809-Playlist-settings"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Then try to log in Deezer inside IxmeRen again."
            }
        };

        /// <summary>
        /// Combines in one message the two conditions also found in DeezerCorrectPermission, the
        /// profile setting from DeezerPrivateProfile, a per-playlist track-limit note, and the same
        /// firewall and proxy links as CheckNetWin10. Segments that open a new paragraph begin with
        /// two NewLines, which leaves a blank line before them.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DeezerHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "If you don’t see your playlists, please ensure:" + Environment.NewLine + "1. Your " 
            },
            new HyperlinkContent
            {
                Alias = "Deezer profile is public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "2. Your playlists "
            },
            new HyperlinkContent
            {
                Alias = "are set to non-collaborative and public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115003746149-Make-playlists-or-edit-an-existing-Deezer-playlist"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "3. Uncheck 'Make my profile private' in your Deezer profile settings "
            },
            new HyperlinkContent
            {
                Url = "https://www.deezer.com/account/share"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Then try to log in Deezer inside IxmeRen again."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "On Deezer every playlist has limit of 2000 songs." + Environment.NewLine + "if you have more than 2000 songs in the playlist on your source service, that playlist will be split into separate ones."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };

        /// <summary>
        /// Follows the layout of DeezerHelp without the track-limit segment. It ends with the same
        /// firewall and proxy links as CheckNetMAC instead of those of CheckNetWin10.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DeezerHelpMAC = new[]
        {
            new HyperlinkContent
            {
                // Same opening text as DeezerHelp's first segment.
                Alias = "If you don’t see your playlists, please ensure:" + Environment.NewLine + "1. Your " 
            },
            new HyperlinkContent
            {
                Alias = "Deezer profile is public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "2. Your playlists "
            },
            new HyperlinkContent
            {
                Alias = "are set to non-collaborative and public",
                Url = "https://support.deezer.com/hc/en-gb/articles/115003743809-Playlist-settings"
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + "Please uncheck 'Make my profile private' in your Deezer profile settings "
            },
            new HyperlinkContent
            {
                Url = "https://www.deezer.com/account/share"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Then try to log in Deezer inside IxmeRen again."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS"
            }
        };

        /// <summary>
        /// A three-step guide whose paragraphs are separated by double NewLines, followed by a
        /// Url-only segment after the closing heading line.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DjucedHowTo = new[]
        {
            new HyperlinkContent
            {
                // The escaped \" sequences put literal double quotes around menu names in the
                // displayed text. The final NewLine moves the link onto its own line.
                Alias = "1. In IxmeRen please transfer tracks from your source service to paid Tidal account( Please contact support@ixmeren.example to get Tidal account details )." + Environment.NewLine + Environment.NewLine + "2. Inside DJUCED program click \"Settings\" icon on top right, choose \"Connect\", enter your Tidal credentials." + Environment.NewLine + Environment.NewLine +
                        "3. Inside DJUCED you can access Tidal library via:Library->Tidal" + Environment.NewLine + Environment.NewLine + "How to connect Tidal to DJUCED:" + Environment.NewLine
            },
            new HyperlinkContent()
            {
                Url = "https://ixmeren.example/how-to-connect-tidal-in-djuced"
            }
        };

        /// <summary>
        /// The only segment's Alias comes from GetTransferToDjayProGuideMessage, evaluated once
        /// during type initialization. The array therefore holds that string rather than calling
        /// the method on each use.
        /// </summary>
        public static IEnumerable<HyperlinkContent> GetTransferToDjayProGuide = new[]
        {
            new HyperlinkContent
            {
                Alias = GetTransferToDjayProGuideMessage()
            }
        };

        /// <summary>
        /// A single segment holds the whole three-step guide, with no link; lines are separated by
        /// Environment.NewLine.
        /// </summary>
        public static IEnumerable<HyperlinkContent> MixxxTransferHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "To transfer playlists to Mixxx, you need to do the following :" + Environment.NewLine +
                        "1. Transfer your playlist to M3U service." + Environment.NewLine +
                        "2. Import created M3U file into Mixxx app (right click on playlists tab and then press 'Import playlist' and select file)" + Environment.NewLine +
                        "3. Then the playlist should appear in the Mixxx playlists tab"
            }
        };

        /// <summary>
        /// Step 1 ends with a double NewLine so step 2 sits after a blank line. Step 2's "2. "
        /// prefix and its linked wording are separate segments.
        /// </summary>
        public static IEnumerable<HyperlinkContent> EmbyHelp = new[]
        {
            new HyperlinkContent()
            {
                Alias = "1. In IxmeRen please transfer tracks from your source service to M3U." + Environment.NewLine + Environment.NewLine + "2. "
            },
            new HyperlinkContent
            {
                Alias = "Transfer from M3U to Emby",
                Url = "https://support.emby.media/support/solutions/articles/44001848795-m3u-tuners"
            }
        };
        
        /// <summary>
        /// One segment with no link; it names the export menu path that produces the file the user
        /// is asked to select.
        /// </summary>
        public static IEnumerable<HyperlinkContent> iTunesHelp = new[]
        {
            new HyperlinkContent()
            {
                Alias = "Please select your iTunes xml file." + Environment.NewLine +
                        "To get it, in your iTunes program, please click 'File->Library->Export Library'"
            }
        };
        
        /// <summary>
        /// A single segment whose lines describe four line formats, with fields separated by " - ",
        /// for playlists, albums, tracks and artists. It states the expected input as text only;
        /// nothing here parses it.
        /// </summary>
        public static IEnumerable<HyperlinkContent> TxtHelp = new[]
        {
            new HyperlinkContent()
            {
                // Each format line is joined by Environment.NewLine, and the last line has no
                // trailing break.
                Alias = "You can import your txt playlists/albums/track/artists to IxmeRen." + Environment.NewLine +
                        "Formats:" + Environment.NewLine + 
                        "Playlists: TrackName - ArtistName - AlbumName" + Environment.NewLine +
                        "Albums: AlbumName - ArtistName" + Environment.NewLine + 
                        "Tracks: TrackName - ArtistName" + Environment.NewLine +
                        "Artists: ArtistName"
            }
        };
        
        /// <summary>
        /// Starts with a NewLine, so the message opens with a line break. The station instructions
        /// are followed by the same troubleshooting text and links as CheckNetMAC, introduced by
        /// two NewLines.
        /// </summary>
        public static IEnumerable<HyperlinkContent> PandoraHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Pandora Stations don't have a specific tracklists." + Environment.NewLine +
                "To load more songs from stations:" + Environment.NewLine +
                "1. Click \"Load more songs\" on the station's drop down menu." + Environment.NewLine +
                "2. Select stations you want to load and click on the button \"Load more songs\"."
            },
            new HyperlinkContent()
            {
                Alias = Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine +"2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS"
            }
        };
        
        /// <summary>
        /// Alternates explanatory text and Url-only segments. Each text ending in NewLine places
        /// the following link on its own line, and each following text begins with NewLine so it
        /// starts below the link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> PlexHelp = new[]
        {
            new HyperlinkContent()
            {
                // Ends with NewLine so the download link segment comes on the next line.
                Alias = "To access Plex in IxmeRen, you need to have installed Plex locally:" + Environment.NewLine
            },
            new HyperlinkContent()
            {
                Url = "https://www.plex.tv/ru/media-server-downloads"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Or if you don't have it installed, you need to allow Plex remote access:" + Environment.NewLine
            },
            new HyperlinkContent()
            {
                Url = "https://support.plex.tv/articles/200289506-remote-access/"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + Environment.NewLine + "If you have playlists on local server check out \"Playlists\" tab" + Environment.NewLine + 
                Environment.NewLine + "To transfer playlists, you need to have tracks locally or on one of your Plex servers" + Environment.NewLine +
                Environment.NewLine + "Please contact support@ixmeren.example to get Tidal account details"
            }
        };
        
        /// <summary>
        /// Step 1 is cut around an inline linked phrase inside parentheses. The last segment
        /// finishes step 2's sentence after its linked wording and ends with a NewLine.
        /// </summary>
        public static IEnumerable<HyperlinkContent> PlexTransferToHelp = new[]
        {
            new HyperlinkContent()
            {
                // Ends with "( you can ", which leads into the linked phrase of the next segment;
                // the third segment closes the parenthesis.
                Alias = "1. In IxmeRen please transfer tracks from your source music service to Tidal" + Environment.NewLine + "( you can "
            },
            new HyperlinkContent()
            {
                Alias = "sign up for free here",
                Url = "https://tidal.com/try-now"
            },
            new HyperlinkContent()
            {
                Alias = " )." + Environment.NewLine + "2. "
            },
            new HyperlinkContent()
            {
                Url = "https://support.plex.tv/articles/adding-tidal-subscriptions-to-plex",
                Alias = "Connect Tidal to Plex"
            },
            new HyperlinkContent()
            {
                Alias = " to access your content" + Environment.NewLine
            }
        };
        
        /// <summary>
        /// Text ending in NewLine, followed by a Url-only segment, so the link is on the line after
        /// the instructions.
        /// </summary>
        public static IEnumerable<HyperlinkContent> RoonHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "Please select your Roon XLS file." + Environment.NewLine + "To get it, please follow this guide:" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Url = "https://ixmeren.example/blog/how-to-export-playlists-from-roon/"
            }
        };
        
        /// <summary>
        /// Five segments alternate plain and linked text. Step 1 wraps the first linked phrase, the
        /// long middle segment carries steps 2 and 3 plus an alternative, and "this page" is the
        /// second link. The trailing comma after the last element is allowed by C# array
        /// initializers and adds no element.
        /// </summary>
        public static IEnumerable<HyperlinkContent> ShazamHelp = new[]
        {
            new HyperlinkContent
            {
                // Holds only "1. Please "; the linked phrase in the next segment finishes step 1.
                Alias = "1. Please "
            },
            new HyperlinkContent
            {
                Alias = "link Apple Music, Spotify or Deezer account to your Shazam account",
                Url = "https://support.apple.com/en-us/HT210237"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "After that your music service will generate a playlist \"Shazam\"." + Environment.NewLine + "2. In IxmeRen click linked music service and in \"Playlists\" tab select \"Shazam\" playlist." + Environment.NewLine +
                        "3. Click \"Transfer\" and choose destination service." + Environment.NewLine + Environment.NewLine + "Alternatively you can ask Shazam export your data to CSV file by using "
            },
            new HyperlinkContent
            {
                Alias = "this page",
                Url = "https://www.shazam.com/privacy/login/download"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "After that, on left side of IxmeRen click \"CSV\" and select your CSV file" + Environment.NewLine
            },
        };
        
        /// <summary>
        /// A short failure notice, then a second segment beginning with NewLine that lays out a
        /// two-step fallback through a CSV file.
        /// </summary>
        public static IEnumerable<HyperlinkContent> SomethingWentWrongCsv = new[]
        {
            new HyperlinkContent
            {
                Alias = "Thank you for using IxmeRen! Unable to save playlist."
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "Please try alternative method:" + Environment.NewLine + " 1. In IxmeRen please select your source service -> select playlists -> transfer to CSV file" + Environment.NewLine +
                        "2. Then in IxmeRen please select your source service as just saved CSV file -> select playlists -> transfer to your destination service" + Environment.NewLine + "If still issue, please send your CSV file to Support@IxmeRen.example"
            }
        };
        
        /// <summary>
        /// One text segment holds both the visibility advice and the start of the troubleshooting
        /// list. The Url-only segments after "1." and "2." use the same links as CheckNetWin10.
        /// </summary>
        public static IEnumerable<HyperlinkContent> SpotifyHelp = new[]
        {
            new HyperlinkContent
            {
                // Two NewLines before the troubleshooting heading leave a blank line after the
                // retry instruction.
                Alias = "If you don’t see your playlists," + Environment.NewLine + "please ensure your Spotify playlists are set to non-collaborative and public." + Environment.NewLine + 
                "Then try to log in Spotify inside IxmeRen again." + Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };
        
        /// <summary>
        /// After its first segment, this has the same structure and links as SpotifyHelp. The first
        /// segment opens with a track-limit notice and moves to the troubleshooting heading on the
        /// next line without a blank line.
        /// </summary>
        public static IEnumerable<HyperlinkContent> SoundCloudHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "Please notice: SoundCloud playlist can't contain more than 500 tracks." + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };
        
        /// <summary>
        /// Mirrors SpotifyHelp but uses the CheckNetMAC links. Its first segment goes from the
        /// retry line to the troubleshooting heading with a single NewLine, so no blank line
        /// separates them.
        /// </summary>
        public static IEnumerable<HyperlinkContent> SpotifyHelpMAC = new[]
        {
            new HyperlinkContent
            {
                Alias = "If you don’t see your playlists," + Environment.NewLine + "please ensure your Spotify playlists are set to non-collaborative and public." + Environment.NewLine + 
                        "Then try to log in Spotify inside IxmeRen again." + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily"
            },
            new HyperlinkContent
            {
                Url = "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily"
            },
            new HyperlinkContent
            {
                Url = "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS"
            }
        };
        
        /// <summary>
        /// Two steps around a Url-only segment, then, after a blank line, the same troubleshooting
        /// text and links as CheckNetWin10.
        /// </summary>
        public static IEnumerable<HyperlinkContent> VirtualDJHelp = new[]
        {
            new HyperlinkContent
            {
                // Step 1 ends with a colon and no line break; the storage link is the next
                // segment.
                Alias = "1. After transfer your playlists will be stored here:"
            },
            new HyperlinkContent
            {
                Url ="http://www.virtualdj.com/cloudlists/manage.html"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. They will also display in VirtualDJ Software's side bar at Lists & Advice/Cloud Lists"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily " 
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };
        
        /// <summary>
        /// Four text-only segments; every one except the last ends with NewLine, so each sentence
        /// occupies its own line in sequence.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DJucedHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "To use this app, you need to make sure that you have a DJuced database file with music information." + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "To locate this file, please navigate to the \"Documents/DJUCED\" folder on your device." + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "Once you have located the DJuced database file, you can import it into the app to start using its features." + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "If you are having trouble finding the DJuced database file, please contact IxmeRen support at support@ixmeren.example for further assistance."
            }
        };
        
        /// <summary>
        /// Three text-only segments; the second and third begin with NewLine, giving one sentence
        /// block per line.
        /// </summary>
        public static IEnumerable<HyperlinkContent> UmsHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "In order to parse music data correctly, remove any titles or additional text present within the M3U file used on Universal Media Server. The file should only contain a list of paths to your music files, one per line"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "By removing the titles or additional text from the M3U file, you allow Universal Media Server to accurately read and organize your music files"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "If you are having trouble with using Universal Media Server inside of the IxmeRen, please contact IxmeRen support at support@ixmeren.example for further assistance."
            }
        };
        
        /// <summary>
        /// Five text-only segments arranged as two question-and-answer pairs and a closing contact
        /// line; only the answers end with NewLine.
        /// </summary>
        public static IEnumerable<HyperlinkContent> SonosHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "For iOS users, how to export Sonos playlists in IxmeRen format?"
            },
            new HyperlinkContent
            {
                Alias = "We recommend you use the Phonos Plus app, which can directly export a Sonos playlist in an XML format compatible with IxmeRen!" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "For non-iOS users, how can I export Sonos playlists in file format?"
            },
            new HyperlinkContent
            {
                Alias = "You can use the software MediaMonkey to export your Sonos playlists as EXTM3U, XPSF, or another format compatible with IxmeRen." + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "If you are having trouble exporting Sonos files, please contact IxmeRen support at support@ixmeren.example for further assistance."
            }
        };

        /// <summary>
        /// Declared readonly, so the array reference cannot be reassigned after type
        /// initialization. Its single Alias is produced by the private
        /// GetTransferHelpMessageFromDjServices, which wraps the target name and instruction in a
        /// standard header and footer.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> FromDjServicesToRekordboxHelp = new[]
        {
            new HyperlinkContent()
            {
                // The result is a header naming the service passed here, a NewLine, the two-line
                // instruction passed as the second argument, then a blank line and the support
                // footer.
                Alias = GetTransferHelpMessageFromDjServices("Rekordbox", "Transfer your playlists to M3U and then import created files in Rekordbox program." + Environment.NewLine +
                "You can see screenshots instruction in FAQ.")
            }
        };

        /// <summary>
        /// Uses the same split pattern as AnghamiHelp: the parenthesis opened in step 1 is closed
        /// in the third segment after the linked phrase. The final segment holds only a NewLine,
        /// ending the message with a line break.
        /// </summary>
        public static IEnumerable<HyperlinkContent> AppleMusicContactSupport = new[]
        {
            new HyperlinkContent
            {
                // Opens a parenthesis at the end of step 1 that the third segment closes after the
                // linked phrase.
                Alias =
                    "1. In IxmeRen please transfer tracks from your source service to Apple Music account" + Environment.NewLine +
                    "( Please contact support@ixmeren.example to get Apple Music account details or "
            },
            new HyperlinkContent
            {
                Alias = "sign up for free",
                Url = "https://www.apple.com/apple-music"
            },
            new HyperlinkContent
            {
                Alias = " )" + Environment.NewLine + Environment.NewLine + "2. "

            },
            new HyperlinkContent
            {
                Alias = "Sync iTunes with Apple Music",
                Url = "https://support.apple.com/en-us/HT204926"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine
            }
        };

        /// <summary>
        /// The middle segment holds only Environment.NewLine, which puts the two sentences on
        /// different lines.
        /// </summary>
        public static IEnumerable<HyperlinkContent> DidntMatchSongs = new[]
        {
            new HyperlinkContent
            {
                Alias = "IxmeRen didn't match any songs from your source service and your local music folder."
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine
            },
            new HyperlinkContent()
            {
                Alias = "In order to use songs from your source music service in destination service, you need to have them physically on your hard drive."
            }
        };

        /// <summary>
        /// A single instruction segment with no link.
        /// </summary>
        public static IEnumerable<HyperlinkContent> Foobar2000Help = new[]
        {
            new HyperlinkContent
            {
                Alias = "Inside foobar2000 please click 'File -> Load playlist...' and select just created M3U8 file"
            }
        };

        /// <summary>
        /// A text segment ending with NewLine, then a Url-only segment pointing to a sample file.
        /// The text states the header row as Track, Artist, Album, Duration, with one song per
        /// following row.
        /// </summary>
        public static IEnumerable<HyperlinkContent> CsvHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "A comma-separated values (CSV) file is a delimited text file that uses a comma to separate values." + Environment.NewLine +
                "First row of CSV file must be: \"Track, Artist, Album, Duration\" and each next row of file represents each song." + Environment.NewLine
                + "You can check sample CSV file here: " + Environment.NewLine
            },
            new HyperlinkContent
            {
                Url = "https://www.ixmeren.example/playlist.csv"
            }
        };

        /// <summary>
        /// A single text segment; the explanation is broken over two lines by one NewLine.
        /// </summary>
        public static IEnumerable<HyperlinkContent> NetEaseHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "If you transferred playlist to NetEase and noticed that some songs was found but " + Environment.NewLine +
                        "have not been added, thats because to make actions with some songs you need to buy them"
            }
        };

        /// <summary>
        /// Declared readonly. The first segment combines a region-blocking note with the start of
        /// the troubleshooting list, followed by the same firewall and proxy links as
        /// CheckNetWin10.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> VkMusicHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "In VK Music, songs might be blocked in some or all regions." + Environment.NewLine +
                        "Such songs are displayed but cannot be copied to other VK playlists. Consider using a VPN with a region that is not blocked, if available." + Environment.NewLine
                        + Environment.NewLine + "If playlists don't load at all:" + Environment.NewLine + "1. Please disable firewall temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.lifewire.com/how-to-disable-the-windows-firewall-2624505"
            },
            new HyperlinkContent
            {
                Alias = Environment.NewLine + "2. Please disable proxy temporarily: "
            },
            new HyperlinkContent
            {
                Url = "https://www.windowsdigitals.com/disable-proxy-settings-windows-10-permanently"
            }
        };

        /// <summary>
        /// Shared by Base2FaHelp and Vk2FaHelp. Static initializers run in textual order, so this
        /// must stay declared above both. If it were moved below them, they would read null:
        /// Base2FaHelp's Alias would be null, and Vk2FaHelp's first Alias would be just
        /// Environment.NewLine, because concatenating null with a string yields that string.
        /// </summary>
        private static readonly string Base2FaHelpMessage =
            "If you don't receive a 2FA code. " + Environment.NewLine +
            "Make sure you have two-factor authentication enabled.";

        /// <summary>
        /// A single segment holding the shared 2FA text unchanged; it is a separate array from
        /// Vk2FaHelp, though both read the same string.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> Base2FaHelp = new[]
        {
            new HyperlinkContent
            {
                // Reads the private string directly, so its text always matches the start of
                // Vk2FaHelp's first segment.
                Alias = Base2FaHelpMessage
            }
        };

        /// <summary>
        /// Extends the shared text with an introductory line ending in NewLine, then a Url-only
        /// segment for the instructions page.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> Vk2FaHelp = new[]
        {
            new HyperlinkContent
            {
                // The NewLine added here separates the shared text from the following line;
                // Base2FaHelp has no such trailing break.
                Alias = Base2FaHelpMessage + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "You can see detailed instruction how to turn on 2FA here: " + Environment.NewLine
            },
            new HyperlinkContent
            {
                Url = "https://vk.com/faq18202"
            }
        };

        /// <summary>
        /// Numbered steps live in separate segments. Step 1 sets both Alias and Url, so its own
        /// wording is the link, while steps 2 and 3 are plain text.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> VkCannotGetAccountDetails = new[]
        {
            new HyperlinkContent
            {
                // The \' escape in a regular string literal yields an apostrophe, the same as
                // writing it unescaped.
                Alias = "We can\'t get your account details. To fix it, try these steps:" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "1. Open Account Settings",
                Url = "https://id.vk.com/account/#/security"
            },
            new HyperlinkContent
            {
                Alias = "2. Disable \"Protection from suspicious apps\""
            },
            new HyperlinkContent
            {
                Alias = "3. Try logging into your account again" + Environment.NewLine
            },
            new HyperlinkContent
            {
                Alias = "If this doesn't help, please contact support@ixmeren.example"
            }
        };
        
        /// <summary>
        /// A single text segment with no link.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> QuizHelp = new[]
        {
            new HyperlinkContent
            {
                Alias = "You need to guess the playing song's name during 30 seconds. The faster you guess, the highest score you will get."
            }
        };
        
        /// <summary>
        /// Describes a webhook request body as text only; nothing here sends or serializes it. The
        /// JSON sample is built with "\n" rather than Environment.NewLine, so its line breaks are a
        /// single line feed on every platform, unlike the other messages.
        /// </summary>
        public static readonly IEnumerable<HyperlinkContent> SendAutoSyncResultsWebHookInfo = new[]
        {
            new HyperlinkContent
            {
                // First of four text-only segments. In the second segment, the example body, each
                // verbatim piece turns a doubled quote into a single quote character. The third
                // and fourth segments use ordinary strings with \" escapes for the optional
                // playlist fields and the error field.
                Alias = "When a synchronization is complete, we will send a POST request to the specified URL."
            },
            new HyperlinkContent
            {
                Alias = $@"Body example: {{" + "\n" +
                        @"  ""status"": ""Success"","+ "\n" +
                        @"  ""syncType"": ""Playlists""," + "\n" +
                        @"  ""sourceService"": ""YoutubeMusic""," + "\n" +
                        @"  ""destinationService"": ""Spotify""," + "\n" +
                        @"  ""sourceAccount"": ""listener@mail.example""," + "\n" +
                        @"  ""destinationAccount"": ""sampleuserid0000000000000""," + "\n" +
                        @"  ""syncTitle"": ""Liked Songs-> Recent Uploads""," + "\n" +
                        @"  ""nextSynchronization"": ""2025-03-31T14:02:15.5595842+03:00""," + "\n" +
                        @"  ""lastSynchronized"": ""2025-03-24T14:02:15.5592649+02:00""," + "\n" +
                        @"  ""period"": ""Week""," + "\n" +
                        @"  ""method"": ""Add""," + "\n" +
                        @"  ""sourceSubAccounts"": [" + "\n" +
                        @"    {{" + "\n" +
                        @"      ""subAccountType"": ""YouTube Channel""," + "\n" +
                        @"      ""subAccountName"": ""Sample Music Channel""" + "\n" +
                        @"    }}" + "\n" +
                        @"  ]," + "\n" +
                        @"  ""destinationSubAccounts"": []" + "\n" +
                        @"}}"
            },
            new HyperlinkContent
            {
                Alias = @"For playlists syncs following fields will be included: {" + "\n"+
                        "  \"sourcePlaylistTitle\" : \"Most Recent Uploads\"," + "\n" +
                        "  \"destinationPlaylistTitle\" : \"Liked Songs\"," + "\n" +
                        "}"
            },
            new HyperlinkContent
            {
                Alias = "In case of synchronization errors: {" + "\n" +
                        "  \"error\" : \"Playlist not found\"," + "\n" +
                        "}"
            }
        };
        
        /// <summary>
        /// Interpolates serviceName at the end of a fixed support sentence. A null serviceName
        /// interpolates as an empty string, so the sentence then ends after "transfer to ".
        /// GetBaseTransferToUnimplementedHelp calls this method.
        /// </summary>
        public static string GetContactSupportTransferToMessage(string serviceName)
        {
            // For example, serviceName "Foo" gives a sentence ending "which allows to transfer to
            // Foo".
            return $"Please contact Support@IxmeRen.example to get up to date solution which allows to transfer to {serviceName}";
        }
        
        /// <summary>
        /// Returns the same fixed multi-line guide on every call; the GetTransferToDjayProGuide
        /// field stores one result taken at type initialization.
        /// </summary>
        public static string GetTransferToDjayProGuideMessage()
        {
            // Six numbered steps each end with NewLine. Then come a blank line, a pointer line
            // ending in NewLine, and the quoted FAQ title on the final line with no trailing
            // break.
            return "To transfer music to Djay Pro, you need to do the following :" + Environment.NewLine +
                   "1. Export your music from source service to iTunes using IxmeRen" + Environment.NewLine +
                   "2. Open Djay Pro and open the 'Settings' menu in the top left" + Environment.NewLine +
                   "3. Select 'Library' settings" + Environment.NewLine +
                   "4. Scroll down and click the 'Select iTunes library' button" + Environment.NewLine +
                   "5. Select the exported iTunes file from your source service and click 'Open'" + Environment.NewLine +
                   "6. Then your music items should be added to the iTunes tab in Djay Pro app." + Environment.NewLine +
                   Environment.NewLine + "You can find more detailed guide in User -> Technical Support -> FAQ -> " +
                   Environment.NewLine + "'How to transfer your music to Djay Pro'";
        }

        /// <summary>
        /// Unlike the static fields, this allocates a new single-element array on each call, so
        /// callers never share the instance. Its only Alias is the text from
        /// GetContactSupportTransferToMessage.
        /// </summary>
        public static IEnumerable<HyperlinkContent> GetBaseTransferToUnimplementedHelp(string serviceName)
        {
            return new[]
            {
                new HyperlinkContent
                {
                    Alias = GetContactSupportTransferToMessage(serviceName)
                }
            };
        }

        /// <summary>
        /// Also returns a fresh single-segment array per call. The name is interpolated directly,
        /// so "Foo" yields text ending "access transfer to Foo", and null leaves that ending empty.
        /// </summary>
        public static IEnumerable<HyperlinkContent> GetUpgradeLicenseToAccessTransferMessage(string serviceName)
        {
            return new[]
            {
                new HyperlinkContent
                {
                    Alias = $"Please upgrade IxmeRen to access transfer to {serviceName}"
                }
            };
        }
        
        /// <summary>
        /// Called only by the FromDjServicesToRekordboxHelp initializer. It wraps mainInstruction
        /// between a header naming serviceName and a support footer.
        /// </summary>
        private static string GetTransferHelpMessageFromDjServices(string serviceName, string mainInstruction)
        {
            // The layout is a header line, NewLine, mainInstruction, two NewLines for a blank
            // line, then the footer. The interpolated mainInstruction equals the argument except
            // that null becomes an empty string, which leaves one more empty line between header
            // and footer.
            return $@"To transfer from DJ services to {serviceName} you should do the following:" + Environment.NewLine +
                   $"{mainInstruction}" + Environment.NewLine + Environment.NewLine + "For other question, please, contact support@ixmeren.example";
        }
    }
}
