/*
 * User control built from its paired XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;


namespace IxmeRen.Views.Views.Match.Controls.ComparisonColumns;

public partial class MatchTrackStatusColumn : UserControl
{
  public MatchTrackStatusColumn ()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Loads that markup into this same instance at runtime.
  /// </summary>
  private void InitializeComponent()
  {
    AvaloniaXamlLoader.Load(this);
  }
}
