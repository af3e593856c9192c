/*
 * Another help page with the same pattern: the constructor calls InitializeComponent, which loads
 * this class's XAML.
 */
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.ContactSupport.HelpPages.Templates;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages;

public class MediaMonkeyHelpPage : NavigationBackFaqControl
{
	public MediaMonkeyHelpPage()
	{
		InitializeComponent();
	}
    
	/// <summary>
	/// The default of true loads the markup.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}
	}
}
