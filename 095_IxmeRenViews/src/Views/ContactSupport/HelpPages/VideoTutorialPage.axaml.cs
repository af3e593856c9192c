/*
 * A page deriving from NavigationBackFaqControl whose content comes entirely from its companion
 * XAML, which the constructor loads.
 */
using Avalonia; 
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class VideoTutorialPage : NavigationBackFaqControl
{
    public VideoTutorialPage()
    {
        this.InitializeComponent();
      
    }
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
    
}
