/*
 * Avalonia user control code-behind that only loads its XAML markup when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views
{
  public class SmartPlaylistServicesPage : UserControl
  {
    public SmartPlaylistServicesPage()
    {
      InitializeComponent();
    }

    public void InitializeComponent(bool loadXaml = true)
    {
      if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
  }
}
