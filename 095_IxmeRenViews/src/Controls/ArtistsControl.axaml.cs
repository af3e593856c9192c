/*
 * A tab user control built on a shared track-tab base that loads its Avalonia markup.
 */
#pragma warning disable CS9113

using IxmeRen.Views.Controls.Base;

namespace IxmeRen.Views.Controls;

public partial class ArtistsControl : TabWithTracksUserControlBase
{
	public ArtistsControl()
	{
		this.InitializeComponent(true);
	}
}
