/*
 * Code-behind whose constructor only loads the form's XAML layout through InitializeComponent.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Templates.LoginPage;

public partial class DiscogsFormControl : UserControl
{
	public DiscogsFormControl()
	{
		InitializeComponent();
	}
}
