/*
 * Defines a window that loads its paired XAML markup when it is constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.DetailsWindows
{
	public class AutoSyncDetailsWindow : Window
	{
		public AutoSyncDetailsWindow()
		{
			InitializeComponent(true, true);
		}

		/// <summary>
		/// Passing false for loadXaml skips loading the markup.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
		{
			if (loadXaml)
			{
				AvaloniaXamlLoader.Load(this);
			}
		}
	}
}
