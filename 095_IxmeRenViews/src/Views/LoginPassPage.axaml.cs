/*
 * Code-behind whose constructor only loads the page's XAML content.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views;

public partial class LoginPassPage : UserControl
{
    public LoginPassPage()
    {
        InitializeComponent();
    }
}
