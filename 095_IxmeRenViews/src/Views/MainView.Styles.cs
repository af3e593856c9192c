using System;
using System.Collections.Generic;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Styling;

namespace IxmeRen.Views.Views;

public partial class MainView
{
    /// <summary>
    /// The style files of the controls the main view builds: its buttons and the text-only lists of
    /// the side bar (the common styles come from App, once: a second copy leaves the tick boxes of the tabs' items
    /// unticked on a click).
    /// </summary>
    private static IEnumerable<IStyle> CreateIncludedStyles()
    {
        foreach (var path in new[]
                 {
                     "avares://IxmeRen/Styles/ButtonStyles.axaml",
                     "avares://IxmeRen/Styles/TextOnlyListBoxStyle.axaml"
                 })
        {
            var source = new Uri(path);
            yield return new StyleInclude(source) { Source = source };
        }
    }
}
