/*
 * Avalonia window that loads its markup when constructed; CancelCommand closes it without passing
 * back a result.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.DetailsWindows;

public partial class TransferSelectTargetPlaylistWindow : Window
{
    public TransferSelectTargetPlaylistWindow()
    {
        this.InitializeComponent();
    }

    public void CancelCommand() => this.Close();
}
