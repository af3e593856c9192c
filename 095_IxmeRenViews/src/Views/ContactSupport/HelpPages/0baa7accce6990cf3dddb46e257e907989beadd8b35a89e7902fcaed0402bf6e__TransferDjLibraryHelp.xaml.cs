/*
 * Avalonia user control whose content comes from its paired XAML, loaded on construction.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.ContactSupport.HelpPages
{
	public class TransferDjLibraryHelp : UserControl
	{
		public TransferDjLibraryHelp()
		{
			InitializeComponent(true);
		}

		/// <summary>
		/// Passing false skips loading, leaving the control empty.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
			{
				AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
