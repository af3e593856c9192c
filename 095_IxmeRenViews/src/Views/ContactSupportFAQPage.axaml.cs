/*
 * Avalonia user control that requests keyboard focus whenever any of its properties changes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views;

public partial class ContactSupportFAQPage : UserControl
{
	public ContactSupportFAQPage()
	{
		InitializeComponent();
		// The handler ignores which property changed, so any change re-requests focus.
		PropertyChanged += delegate
		{
			Focus();
		};
	}
}
