/*
 * Avalonia user control whose constructor loads its markup-defined content.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.SelectPages.Transfer;

public partial class SelectTransferAccountPage : UserControl
{
    public SelectTransferAccountPage()
    {
        InitializeComponent();
    }
}
