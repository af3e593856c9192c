/*
 * Loads the control's XAML layout, then clears any previous input state on its login view model
 * once initialization completes.
 */
using Avalonia.Controls;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

namespace IxmeRen.Views.Views.Templates.LoginPage;

public partial class EmailCodeFormControl : UserControl
{
    public EmailCodeFormControl()
    {
        InitializeComponent();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        
        // Reset runs only when the DataContext is already an EmailCodeLoginViewModel at this
        // point; any other or null context is ignored.
        if (DataContext is EmailCodeLoginViewModel viewModel) viewModel.Reset();
    }
}
