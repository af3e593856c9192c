/*
 * Avalonia user control whose constructor loads its layout from the paired XAML markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.ContentPages;

public partial class SonosContentPage : UserControl
{
    public SonosContentPage()
    {
        InitializeComponent();
    }
}
