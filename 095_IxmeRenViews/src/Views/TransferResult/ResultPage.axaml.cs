/*
 * Code-behind for an Avalonia user control whose constructor only loads its markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.TransferResult;

public partial class ResultPage : UserControl
{
    public ResultPage()
    {
        // Builds the child controls from the paired markup file.
        InitializeComponent();
    }
}
