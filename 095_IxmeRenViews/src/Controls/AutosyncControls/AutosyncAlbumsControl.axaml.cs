/*
 * Loads the control's XAML and keeps the element named ItemsTemplate from its name scope in a
 * field.
 */
using System.Collections.Concurrent;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.AutosyncControls.Base;

namespace IxmeRen.Views.Controls.AutosyncControls;

public class AutosyncAlbumsControl
    : AutoSyncItemsControlBase
{
    internal Templates.AutoSyncItemsTemplate ItemsTemplate;

    protected override void InitializeComponent()
        => AvaloniaXamlLoader.Load(this);

    /// <summary>
    /// Passing false skips loading XAML but still does the lookup; ItemsTemplate becomes null when
    /// the control has no name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        ItemsTemplate = this.FindNameScope()?.Find<Templates.AutoSyncItemsTemplate>("ItemsTemplate");
    }
}
