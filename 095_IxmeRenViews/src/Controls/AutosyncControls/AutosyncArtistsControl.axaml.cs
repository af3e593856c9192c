/*
 * Loads the control's XAML and keeps the element named ItemsTemplate, found through the control's
 * name scope, in a field.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.AutosyncControls.Base;
using IxmeRen.Views.Controls.AutosyncControls.Templates;

namespace IxmeRen.Views.Controls.AutosyncControls
{
	public class AutosyncArtistsControl : AutoSyncItemsControlBase
	{
		internal AutoSyncItemsTemplate ItemsTemplate;

		protected override void InitializeComponent()
		{
			AvaloniaXamlLoader.Load(this);
		}

		/// <summary>
		/// Lookup runs even when loadXaml is false; ItemsTemplate is null if no name scope is
		/// found.
		/// </summary>
		public void InitializeComponent(bool loadXaml = true)
		{
			if (loadXaml)
				AvaloniaXamlLoader.Load(this);
			var target = this;
			ItemsTemplate = target.FindNameScope()?.Find<AutoSyncItemsTemplate>("ItemsTemplate");
		}
	}
}
