/*
 * User control whose layout is defined entirely in its paired XAML markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.Controls.ComparisonColumns;

public class MatchTrackDurationComparisonColumnControl : UserControl
{
  public MatchTrackDurationComparisonColumnControl ()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Fills this instance at runtime from the matching XAML, so construction depends on it.
  /// </summary>
  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }
}
