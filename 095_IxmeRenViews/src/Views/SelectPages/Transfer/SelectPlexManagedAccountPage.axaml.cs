/*
 * Avalonia user control whose constructor loads its matching XAML markup; passing false to
 * InitializeComponent skips that load.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.SelectPages.Transfer;

public class SelectPlexManagedAccountPage : UserControl
{
	public SelectPlexManagedAccountPage() => InitializeComponent();

	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml) AvaloniaXamlLoader.Load(this);
	}
}
