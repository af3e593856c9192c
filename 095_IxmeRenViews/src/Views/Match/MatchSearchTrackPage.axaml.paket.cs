/*
 * Avalonia user control that loads its XAML markup as soon as the constructor runs.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match
{
    public class MatchSearchTrackPage : UserControl
    {
        public MatchSearchTrackPage()
        {
            InitializeComponent(true);
        }
        /// <summary>
        /// Passing false skips loading, so the control gets none of its markup content.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                AvaloniaXamlLoader.Load(this);
        }
    }
}
