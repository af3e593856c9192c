/*
 * Loads this control's XAML, then binds three named elements from its name scope to fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.Base;

namespace IxmeRen.Views.Controls;

public class GenresControl : TabUserControlBase
{
    public GenresControl()
    {
        InitializeComponent();
    }

    internal UserControl GenresRootControl;
    internal Grid HeaderContainer;
    internal ListBox Items;

    /// <summary>
    /// With loadXaml false, only the fields are rebound; each becomes null when no name scope is
    /// found.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        GenresRootControl = this.FindNameScope()?.Find<UserControl>("GenresRootControl");
        HeaderContainer = this.FindNameScope()?.Find<Grid>("HeaderContainer");
        Items = this.FindNameScope()?.Find<ListBox>("Items");
    }
}
