/*
 * Avalonia user control whose constructor loads its paired XAML layout.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Templates.LoginPage;
public partial class ShazamFormControl : UserControl
{

    public ShazamFormControl()
    {
        InitializeComponent();
    }
}
