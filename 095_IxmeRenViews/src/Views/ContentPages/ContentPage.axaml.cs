/*
 * Avalonia user control whose constructor loads its layout from the paired XAML markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.ContentPages;

public partial class ContentPage : UserControl
{
    public ContentPage()
    {
        InitializeComponent();
    }
}
