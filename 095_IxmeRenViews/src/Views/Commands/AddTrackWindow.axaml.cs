/*
 * Loads this command window's layout from XAML, then keeps a reference to its named search box.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.Views.Views.Commands.Base;

namespace IxmeRen.Views.Views.Commands;

public class AddTrackWindow : CommandWindowBase
{
	/// <summary>
	/// Stays null if no name scope holds a control named SearchBoxControl.
	/// </summary>
	internal global::IxmeRen.Views.Controls.SearchBoxControl? SearchBoxControl;

	public AddTrackWindow()
	{
		InitializeComponent();
	}

	public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
	{
		if (loadXaml)
		{
			AvaloniaXamlLoader.Load(this);
		}

		SearchBoxControl = this.FindNameScope()?.Find<global::IxmeRen.Views.Controls.SearchBoxControl>("SearchBoxControl");
	}
}
