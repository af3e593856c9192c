/*
 * Avalonia user control whose constructor loads its matching XAML markup; passing false to
 * InitializeComponent skips that load.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.SelectPages.Transfer;

public class SelectPlexServerTransferPage : UserControl
{
	public SelectPlexServerTransferPage() => InitializeComponent();

	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml) AvaloniaXamlLoader.Load(this);
	}
}
