/*
 * Base Avalonia user control for choosing a Plex server: it exposes a bindable server list and the
 * selected Resources entry as styled properties, loads its XAML when constructed, then caches a
 * named root control from its name scope.
 */
using System.Collections;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Views.Views.Templates;
using OuterControl = Avalonia.Controls.UserControl;

namespace IxmeRen.Views.Views.SelectPages.Base;
using Resources = IxmeRen.Lib.Plex.Models.ResourceModels.Resources;

public class SelectPlexServerPageBase : OuterControl
{
    public static readonly StyledProperty<IEnumerable?> ServersProperty =
        AvaloniaProperty.Register<SelectPlexServerPageBase, IEnumerable?>(nameof(Servers));
    
    public static readonly StyledProperty<Resources?> SelectedServerProperty =
        AvaloniaProperty.Register<SelectPlexServerPageBase, Resources?>(nameof(SelectedServer));

	
    public IEnumerable? Servers
    {
        get => GetValue(ServersProperty);
        set => SetValue(ServersProperty, value);
    }
    
    public Resources? SelectedServer
    {
        get => GetValue(SelectedServerProperty);
        set => SetValue(SelectedServerProperty, value);
    }
    
    public SelectPlexServerPageBase()
	{
		InitializeComponent();
	}
	
	/// <summary>
	/// Passing false skips the XAML load, but the root-control lookup still runs; the field stays
	/// null when the control has no name scope.
	/// </summary>
	public void InitializeComponent(bool loadXaml = true)
	{
		if (loadXaml)
			AvaloniaXamlLoader.Load(this);

        SelectPlexServerPageRootControl = this.FindNameScope()?.Find<OuterControl>("SelectPlexServerPageRootControl");
    }

	internal OuterControl? SelectPlexServerPageRootControl;
}
