/*
 * Avalonia user control that loads its XAML, then looks up a named search box for code access.
 */
using Avalonia.Controls;
using Avalonia.Controls.Metadata;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views
{
  public class StartPage : UserControl
  {
    /// <summary>
    /// Set by InitializeComponent; null when no name scope is found.
    /// </summary>
    internal SearchBoxControl? SearchBox;

    public StartPage()
    {
      InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
      if (loadXaml) AvaloniaXamlLoader.Load(this);
      SearchBox = this.FindNameScope()?.Find<SearchBoxControl>("SearchBox");
    }
  }
}
