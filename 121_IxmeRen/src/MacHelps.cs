/*
 * Holds the application's fixed user-facing message text as static strings in two static classes.
 * MacHelps gathers per-service help and step-by-step how-to instructions, and Texts gathers
 * shorter error, prompt and status messages. Nothing here runs logic. Each value is built once,
 * either at compile time for the const or on first access to its class for the static readonly
 * fields, and callers only read them. Most line breaks come from Environment.NewLine, imported
 * with using static, so they follow the running platform: CRLF on Windows, LF on macOS and Linux.
 * A few literals embed CRLF directly instead.
 */
using System;
using static System.Environment;

namespace IxmeRen
{
    /// <summary>
    /// Static holder for longer help and how-to texts, one public field per service or target
    /// program; it cannot be instantiated and has no behaviour beyond its field initializers.
    /// </summary>
    public static class MacHelps
    {
        /// <summary>
        /// This is the only const in the class, because it is made purely of literals. A const
        /// value is copied into each calling assembly at compile time, so editing it needs those
        /// callers rebuilt, unlike the static readonly fields below. The text opens with a CRLF, so
        /// it starts on a new line wherever it is shown.
        /// </summary>
        public const string InstagramHelp = "\r\nGo to instagram and confirm that You";

        /// <summary>
        /// The two sentences are joined with a literal "\r\n" rather than NewLine, so this break
        /// stays CRLF on every platform, while the other fields switch to LF on macOS.
        /// </summary>
        public static readonly string iTunesHelp = "Please select your iTunes Library XML file." +
                   "\r\n" + "To get it, in your iTunes program, please click 'File->Library->Export Library...'";
        /// <summary>
        /// NewLine is a property read at runtime, not a compile-time constant, so any text that
        /// concatenates it has to be static readonly instead of const.
        /// </summary>
        public static readonly string PlexHelp =
            "To access Plex in IxmeRen, you need to have installed Plex locally:" + NewLine +
            "https://www.plex.tv/ru/media-server-downloads" + NewLine + NewLine +
            "Or if you don't have it installed, you need to allow Plex remote access:" + NewLine +
            "https://support.plex.tv/articles/200289506-remote-access/";

        /// <summary>
        /// This is the general variant of the playlist-visibility advice; SpotifyHelpMAC repeats
        /// its first point and adds firewall and proxy steps, so the two texts have to be edited
        /// separately.
        /// </summary>
        public static readonly string SpotifyHelp = 
            "If you don’t see all of your Spotify playlists," + NewLine +
            "please ensure your Spotify playlists are set to non-collaborative and public." + NewLine +
            "Then try to log in Spotify inside IxmeRen again.";

        /// <summary>
        /// This is the longest help text, two separate topics joined by a blank line (NewLine +
        /// NewLine). The matching explanation comes first, and a closing instruction about a
        /// plug-in crash dialog ends the field with a trailing space inside the quotes.
        /// </summary>
        public static readonly string AmazonHelp =
            "If you have Amazon Prime and all tracks weren't successfully transferred:" + NewLine +
            "When IxmeRen copies tracks from the source service to the destination service, " + NewLine +
            "our software tries to match the same songs on the destination service. " + NewLine +
            "It's important that those tracks actually exist on the destination service." + NewLine +
            "(So if it doesn't match, it won't be transferred)" + NewLine + NewLine +
            "Amazon Music Unlimited offers more songs than Amazon Prime." + NewLine +
            "(This is why we match fewer tracks for Amazon Prime accounts than its Amazon Music Unlimited service counterpart):" +NewLine+
            "https://www.amazon.com/gp/help/customer/display.html?nodeId=GW3PHAUCZM8L7W9L" + NewLine+NewLine+
            "If you see “Flash Player (IxmeRen Internet plug-in) quit unexpectedly”?" +NewLine+
            "Please press 'Ignore' ";

        /// <summary>
        /// Its last two sentences, the wait of 5-10 minutes, are duplicated word for word in
        /// Texts.AppleMusicHelp; the two fields are independent copies, so a wording change must be
        /// made in both.
        /// </summary>
        public static readonly string AppleMusicHelp =
                "If after transferring your playlists to Apple Music,you don't see that playlists in iTunes app, please sync Apple Music with iTunes:"
            + NewLine + NewLine + "https://support.apple.com/en-us/HT204926" + NewLine + NewLine +
                "The Apple Music server doesn't always update music library immediately after adding new playlist." +
                NewLine +
                "Sometimes you will need to wait 5-10 minutes to see new playlist in your library.";

        /// <summary>
        /// Its firewall and proxy steps also appear in CheckNET, DeezerHelp and GoogleMusicHelp as
        /// separate literals, so each copy needs changing if the advice changes.
        /// </summary>
        public static readonly string SpotifyHelpMAC = "If you don’t see your playlists, please" + NewLine +
                   "1. Ensure your Spotify playlists are set to non-collaborative and public." + NewLine +
                   "2. Disable firewall temporarily:" + NewLine +
                   "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall" + NewLine +
                   "3. Disable proxy temporarily:" + NewLine +
                   "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS/";

        /// <summary>
        /// Three numbered steps separated by blank lines, followed by a reference link; the step
        /// numbers are written into the literals, so inserting a step means renumbering by hand.
        /// </summary>
        public static readonly string DjucedHowTo = "1. In IxmeRen please transfer tracks from your source service to Qobuz" + NewLine +
                      "(you can sign up for free here:https://qobuz.com)." + NewLine + NewLine +
                      "2. Then inside DJUCED program click \"Settings\" icon on top right, choose \"Connect\", enter your Qobuz credentials." + NewLine + NewLine +
                      "3. Then inside DJUCED you can access Qobuz library via: Library->Qobuz" + NewLine + NewLine +
                      "How to connect Qobuz to DJUCED:" + NewLine +
                      "https://vendor.example/how-to-connect-qobuz-in-djuced";

        /// <summary>
        /// Generic connection-troubleshooting text that is not tied to one service; DeezerHelp
        /// embeds an equivalent block with an extra blank line between its two steps.
        /// </summary>
        public static readonly string CheckNET =
            "If playlists don't load at all:" + NewLine +
            "1. Please disable firewall temporarily:" + NewLine +
            "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall" + NewLine +
            "2. Please disable proxy temporarily:" + NewLine +
            "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS";

        /// <summary>
        /// Here the + operators start each continuation line instead of ending the previous one;
        /// the result is the same single concatenated string.
        /// </summary>
        public static readonly string Shazam =
            "Please link Apple Music, Spotify, Deezer or Google Play Music account to your Shazam account:" + NewLine +
            "https://support.apple.com/en-us/HT210237" + NewLine +
            "After that your music service will generate a playlist \"Shazam\""
            + NewLine
            + "2. In IxmeRen click linked music service and in \"Playlists\" tab select \"Shazam\" playlist." + NewLine
            + "3. Click \"Transfer\" and choose destination service." + NewLine
            + "Alternatively you can ask Shazam export your data to CSV file by using this page:" + NewLine
            + "https://www.shazam.com/privacy/login/download" + NewLine
            + "After that, on left side of IxmeRen click \"CSV\" and select your CSV file";

        /// <summary>
        /// TraktorHelp, MediaMonkeyHelp and VirtualDJHelp share the same first two steps, including
        /// the trailing space after the closing parenthesis; only step 3 differs between them.
        /// </summary>
        public static readonly string TraktorHelp =
            "1. In IxmeRen please transfer tracks from your source service to Apple Music" + NewLine +
            "(sign up for free:https://www.apple.com/apple-music) "
            + NewLine + NewLine +
            "2.Sync iTunes with Apple Music: https://support.apple.com/en-us/HT204926" + NewLine +
            NewLine + "3. Inside Traktor program transfer playlists and tracks from iTunes to Traktor:" +
            NewLine + "https://support.native-instruments.com/hc/en-us/articles/210274825-My-iTunes-Library-Does-Not-Update-in-TRAKTOR ";

        /// <summary>
        /// Two numbered steps, with a blank line before the second; unlike the M3U-based texts, the
        /// sign-up link sits on its own line rather than in parentheses.
        /// </summary>
        public static readonly string SeratoHelp =
            "1.In IxmeRen please transfer tracks from your source service to Tidal" + NewLine +
            "Sign up for free: https://offer.tidal.com" + NewLine + NewLine +
            "2. Please link Tidal with Serato:" + NewLine +
            "https://tidal.com/partners/serato";

        /// <summary>
        /// The section reference in parentheses follows the link on a separate line, so it is shown
        /// beneath the URL, not on the same line.
        /// </summary>
        public static readonly string MixxHelp =
            "1. In IxmeRen please transfer tracks from your source service to M3U." + NewLine + NewLine +
            "2. Transfer from M3U to Mixxx:" + NewLine + NewLine +
            "https://www.mixxx.org/manual/2.0/en/chapters/configuration.html#configuration-import" + NewLine + "( 4.6. Importing your audio files section )";

        /// <summary>
        /// Same structure as TraktorHelp; only the program name in step 3 and the final link
        /// change.
        /// </summary>
        public static readonly string MediaMonkeyHelp =
            "1. In IxmeRen please transfer tracks from your source service to Apple Music" + NewLine +
            "(sign up for free:https://www.apple.com/apple-music) "
            + NewLine + NewLine +
            "2.Sync iTunes with Apple Music: https://support.apple.com/en-us/HT204926" + NewLine +
            NewLine + "3. Inside MediaMonkey program transfer playlists and tracks from iTunes to MediaMonkey:" +
            NewLine + "https://www.mediamonkey.com/support/index.php?/Knowledgebase/Article/View/68/3/how-to-import-playlists-from-itunes-windows-media-player-and-other-apps";

        /// <summary>
        /// This is the instruction for transferring into Plex, as opposed to PlexHelp, which covers
        /// getting access to it as a source.
        /// </summary>
        public static readonly string PlexTransferToHelp =
            "1. In IxmeRen please transfer tracks from your source music service to Tidal" + NewLine +
            "( sign up for free: https://tidal.com/try-now )" + NewLine + NewLine +
            "2. Connect Tidal to Plex to access your content:" + NewLine +
            "https://support.plex.tv/articles/adding-tidal-subscriptions-to-plex";

        /// <summary>
        /// Two blocks, the permission checks and then the firewall/proxy steps, separated by three
        /// NewLines; the leading space in " If playlists" is part of the text and indents that
        /// heading.
        /// </summary>
        public static readonly string DeezerHelp = "If you don’t see your playlists, please ensure:" +
                   NewLine + NewLine + "1. Your Deezer profile is public:" + NewLine +
                   "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics" + NewLine +
            NewLine + "2. Your playlist are set to non-collaborative and public:" + NewLine +
                   "https://support.deezer.com/hc/en-gb/articles/115003743809-Playlist-settings" + NewLine + NewLine +
                   "Then try to log in Deezer inside IxmeRen again" + NewLine + NewLine + NewLine +
                   " If playlists don't load at all:" + NewLine +
                   "1. Please disable firewall temporarily:" + NewLine +
                   "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall" + NewLine + NewLine +
                   "2. Please disable proxy temporarily:" + NewLine +
                   "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS";

        /// <summary>
        /// This repeats the permission part of DeezerHelp but opens as an error message and leaves
        /// out the firewall and proxy steps; it contains a doubled space after "Your" and trailing
        /// spaces after two colons, all of which are shown as typed.
        /// </summary>
        public static readonly string DeezerCorrectPermission = "Unable to load playlists, please ensure:" + NewLine +
                                    NewLine +
                                    "1. Your  Deezer profile is public: " + NewLine +
                                    "https://support.deezer.com/hc/en-gb/articles/115004632305-Profile-basics" +
                                    NewLine + NewLine +
                                    "2. Your playlist are set to non-collaborative and public: " + NewLine +
                                    "https://support.deezer.com/hc/en-gb/articles/115003743809-Playlist-settings" +
                                    NewLine + NewLine +
                                    "Then try to log in Deezer inside IxmeRen again.";

        /// <summary>
        /// This is a prompt for picking an export file, like iTunesHelp, rather than transfer
        /// instructions; it uses NewLine throughout.
        /// </summary>
        public static readonly string RoonHelp =
            "Please select your Roon XLS file." + NewLine +
            "To get it, please follow this guide:" + NewLine +
            "https://kb.roonlabs.com/Export";

        /// <summary>
        /// EmbyHelp, BluesoundHelp, AIMPHelp, WindowsMediaPlayerHelp and MusicBeeHelp all start
        /// from an M3U transfer step; only EmbyHelp and BluesoundHelp put a blank line after step
        /// 1.
        /// </summary>
        public static readonly string EmbyHelp = 
            "1. In IxmeRen please transfer tracks from your source service to M3U." + NewLine + NewLine+
            "2. Transfer from M3U to Emby:" +NewLine+
            "https://support.emby.media/support/solutions/articles/44001848795-m3u-tuners";

        public static readonly string BluesoundHelp =
            "1. In IxmeRen please transfer tracks from your source service to M3U." + NewLine + NewLine +
            "2. Follow this guide to use M3U with Bluesound:" + NewLine +
            "https://support1.bluesound.com/hc/en-us/community/posts/115006400027-Creating-and-importing-third-party-m3u-playlist";

        /// <summary>
        /// The only troubleshooting list here with a fourth step, which has no link and no trailing
        /// NewLine.
        /// </summary>
        public static readonly string GoogleMusicHelp =
            "If you don’t see your playlists:" + NewLine +
            "1. Please ensure you have active paid Google Play Music subscription." + NewLine +
            "2. Disable firewall temporarily:" + NewLine +
            "https://sonru.zendesk.com/hc/en-gb/articles/203979151-How-to-disable-a-firewall"+ NewLine +
            "3. Disable proxy temporarily:" + NewLine +
            "https://support.wickr.com/hc/en-us/articles/360008497154-Disabling-proxy-settings-on-macOS/"+NewLine+
            "4. Disable Antivirus temporarily";

        /// <summary>
        /// Two steps via an intermediate service, with the blank line placed before the "2." step
        /// by the leading NewLine on its line.
        /// </summary>
        public static readonly string AnghamiHelp =
            "1. In IxmeRen please transfer playlists and tracks from your source service to Spotify:" + NewLine +
            "Sign up for free: https://www.spotify.com" + NewLine +
            NewLine + "2. Transfer your playlists and tracks from Spotify to Anghami:" + NewLine +
            "https://support.anghami.com/hc/en-us/articles/360000688027-How-to-import-your-Spotify-Library-to-Anghami-";

        /// <summary>
        /// The two steps are separated by a single NewLine, so they print on adjacent lines with no
        /// gap.
        /// </summary>
        public static readonly string AIMPHelp =
            "1. In IxmeRen please transfer your songs from your source service to M3U." + NewLine +
            "2. Follow this guide to use M3U in AIMP:" + NewLine +
            "http://www.aimp.ru/forum/index.php?topic=58785.0";

        public static readonly string VirtualDJHelp =
            "1. In IxmeRen please transfer tracks from your source service to Apple Music" + NewLine +
            "(sign up for free:https://www.apple.com/apple-music) "
            + NewLine + NewLine +
            "2.Sync iTunes with Apple Music: https://support.apple.com/en-us/HT204926" + NewLine +
            NewLine + "3. Transfer from iTunes to Virtual DJ:" +
            NewLine + "https://www.youtube.com/watch?v=qA5GbtSo4sQ";

        /// <summary>
        /// The escaped backslashes give single backslashes in the displayed path, and
        /// "YourUserName" is shown literally; nothing here substitutes the current user's name.
        /// </summary>
        public static readonly string WindowsMediaPlayerHelp = "1. In IxmeRen please transfer songs from your source service to M3U." + NewLine +
            "2. Place created M3U files in your local folder:" + NewLine +
            "C:\\Users\\YourUserName\\Music\\Playlists" + NewLine +
            "3. Open Windows Media Player and you will find new playlists under Playlists section";

        /// <summary>
        /// The string ends with a NewLine after step 4, so the displayed text finishes with a line
        /// break.
        /// </summary>
        public static readonly string MusicBeeHelp =
            "1. IxmeRen please transfer your songs from your source service to M3U" + NewLine +
            "Instruction: https://vendor.example/transfer-to-m3u/" + NewLine +
            "2. Inside MusicBee software click 'MusicBee' on top left of app"+NewLine+
            "3. Select 'File -> Playlists -> Import Playlists'"+NewLine+
            "4. Select M3U file"+NewLine;
    }

    /// <summary>
    /// Static holder for short status, error and prompt strings; it writes Environment.NewLine
    /// fully qualified, which is the same value the using static import gives MacHelps.
    /// </summary>
    public static class Texts
    {
        /// <summary>
        /// Four sentences, each on its own line; the reset time is described in words only and
        /// nothing here computes it.
        /// </summary>
        public static readonly string YTQuotaLimit = "Each day YouTube gives us some quota for count of requests we can make to YouTube server." +
                             Environment.NewLine +
                             "Quota is reached for today." + Environment.NewLine + "Daily quotas reset at midnight Pacific Time (PT)." + Environment.NewLine + "Please retry tomorrow to access YouTube or YouTube Music in IxmeRen.";
        /// <summary>
        /// This is the tail of MacHelps.AppleMusicHelp on its own, without the sync instructions;
        /// the two are separate strings.
        /// </summary>
        public static readonly string AppleMusicHelp =
                "The Apple Music server doesn't always update music library immediately after adding new playlist." +
                Environment.NewLine +
                "Sometimes you will need to wait 5-10 minutes to see new playlist in your library.";

        /// <summary>
        /// Single-line message with no line breaks, so it reads the same on every platform.
        /// </summary>
        public static readonly string NoSelectedItems = "No playlists selected. Please select at least one playlist";

        public static readonly string SharedBy = "shared by https://vendor.example";

        public static readonly string CheckInternet = "You need to have active internet connection to access this music service.";

        /// <summary>
        /// Six NewLines in total, including one pair that leaves a blank line between the accuracy
        /// advice and the opposite advice about copying more songs.
        /// </summary>
        public static readonly string SettingsAccuracy = "If you want to get more accurate songs matching, "
            + Environment.NewLine + "then please unselect some of these 'auto retry options'" + Environment.NewLine +
                              "especially 'Advanced songs matching algorithms'" + Environment.NewLine +
                              Environment.NewLine +
                              "On other side, if you want to get more songs copied, " + Environment.NewLine +
                              "select more 'auto retry options'";
        public static readonly string SelectFolder = "Please select folder with your local music files." +
                           Environment.NewLine +
                           "IxmeRen will start matching songs from selected playlists of your source music service and your local music files.";

        /// <summary>
        /// DidntMatchSongsForRekordbox, DidntMatchSongs and DidntMatchSongsForM3U share an
        /// identical first sentence and differ only in the second line, which names the
        /// destination.
        /// </summary>
        public static readonly string DidntMatchSongsForRekordbox = "IxmeRen didn't match any songs from your source service and your local music folder." + Environment.NewLine +
                             "In order to use songs from your source music service in Rekordox, you need to have them physically on your hard drive.";

        public static readonly string DidntMatchSongs = "IxmeRen didn't match any songs from your source service and your local music folder." + Environment.NewLine +
                             "In order to use songs from your source music service in destination service, you need to have them physically on your hard drive.";

        public static readonly string DidntMatchSongsForM3U = "IxmeRen didn't match any songs from your source service and your local music folder." + Environment.NewLine +
                             "In order to create M3U file, you need to have your songs physically on your hard drive.";

        public static readonly string Foobar2000Help = "Inside foobar2000 please click 'File -> Load playlist...' and select just created M3U8 file";

        public static readonly string IncorrectCredentials = "Please enter correct user credentials.";

        /// <summary>
        /// Plain one-line error text; CantProcessWebUrl follows the same pattern for web URL input.
        /// </summary>
        public static readonly string UnableToLoad = "Unable to load playlists, please contact support@vendor.example";

        public static readonly string EmailEmpty = "Email cannot be empty";

        public static readonly string PasswordBlank = "Password cannot be blank";

        /// <summary>
        /// As a verbatim literal, it opens with a line break straight after @", so the message
        /// begins with an empty line. Its breaks are whatever the source file stores, not
        /// Environment.NewLine, and any indentation added to these lines would become part of the
        /// text.
        /// </summary>
        public static readonly string SomethingWentWrong = @"
Thank you for using IxmeRen!

Unable to save playlist.

Please try alternative method:

1. In IxmeRen app select your source service -> select playlists -> transfer to CSV

2. In IxmeRen app select your source service as just saved CSV file -> select playlists -> transfer to your destination music provider

If still issue, please send your CSV file to Support @vendor.example";

        public static readonly string EnterCorrectWebURLs = "Please enter correct Web URLs.";

        public static readonly string CantProcessWebUrl = "Can't process web url. Please contact support@vendor.example";

        public static readonly string CouldntFindLyrics = "Sorry, we couldn't find lyrics for this song";
        
        /// <summary>
        /// An interpolated verbatim string: Environment.NewLine is inserted when the field
        /// initializes, and "" yields one double-quote character. The spaces around the first break
        /// are kept, so the second line begins with a space.
        /// </summary>
        public static readonly string TidalSubscription =
            $@"You dont have paid subscription at Tidal ! {Environment.NewLine} Due to this you cant have playlists and transfer playlists to Plex{Environment.NewLine}If you have playlists on local server check out ""Local playlists"" tab";

    }
}
