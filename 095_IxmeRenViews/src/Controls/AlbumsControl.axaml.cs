/*
 * Partial Avalonia user control whose constructor only loads its markup layout, with behavior
 * inherited from its base.
 */
using Avalonia.Controls;
using Avalonia.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.Views.Controls.Base;
using IxmeRen.Views.Controls.DropDownButton.Controls;

namespace IxmeRen.Views.Controls;

public partial class AlbumsControl : TabWithTracksUserControlBase
{
	public AlbumsControl()
	{
		// Builds the control tree from the paired XAML markup; named child controls are unset
		// until this runs.
		InitializeComponent();
	}
}
