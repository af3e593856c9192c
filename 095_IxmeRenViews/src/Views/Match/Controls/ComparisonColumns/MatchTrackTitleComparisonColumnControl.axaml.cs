/*
 * Loads this column control's XAML markup and caches the named root user control from its name
 * scope.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.Controls.ComparisonColumns;

public class MatchTrackTitleComparisonColumnControl : UserControl
{
    internal UserControl MatchTrackTitleComparisonColumnRootControl;
    public MatchTrackTitleComparisonColumnControl()
    {
        InitializeComponent();
    }
    /// <summary>
    /// With loadXaml false, no markup is loaded, so the root lookup may leave the field null.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        MatchTrackTitleComparisonColumnControl thisControl = this;
        MatchTrackTitleComparisonColumnRootControl = this.FindNameScope()?.Find<UserControl>("MatchTrackTitleComparisonColumnRootControl");
    }
}
