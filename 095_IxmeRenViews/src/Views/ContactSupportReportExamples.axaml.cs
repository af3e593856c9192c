/*
 * Avalonia user control whose constructor only loads its layout from the paired XAML markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views;

public partial class ContactSupportReportExamples : UserControl
{
    public ContactSupportReportExamples()
    {
        InitializeComponent();
    }
}
