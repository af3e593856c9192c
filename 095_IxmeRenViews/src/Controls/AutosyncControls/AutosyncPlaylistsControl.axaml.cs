using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls.AutosyncControls.Base;

namespace IxmeRen.Views.Controls.AutosyncControls;

public partial class AutosyncPlaylistsControl : AutoSyncItemsControlBase
{
    /// <inheritdoc />
    protected override void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
