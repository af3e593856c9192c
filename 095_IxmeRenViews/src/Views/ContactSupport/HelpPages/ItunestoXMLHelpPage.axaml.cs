/*
 * Help page view deriving from NavigationBackFaqControl; its constructor loads the paired XAML
 * markup.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Styling;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class ItunestoXMLHelpPage : NavigationBackFaqControl
{
	public ItunestoXMLHelpPage()
	{
		InitializeComponent();
	}
    
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
