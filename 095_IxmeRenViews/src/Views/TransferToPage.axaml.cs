/*
 * Code-behind for an Avalonia user control that only loads its markup layout.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views;

public partial class TransferToPage : UserControl
{
    public TransferToPage()
    {
        // Loads the paired markup, so child controls exist only after this.
        InitializeComponent();
    }
}
