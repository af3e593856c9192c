using ReactiveUI;
using System.Reactive;
using IxmeRen.ViewModels.Constants;

namespace IxmeRen.ViewModels;

/// <summary>
/// The page that leads to the support form ("Submit Help Page"): its link opens the letter form.
/// </summary>
public class SubmitHelpViewModel : ContactSupport.ContactSupportHelpViewModel
{
    public SubmitHelpViewModel()
    {
        OpenSubmitFormCommand = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("Contact Support"));
    }

    public ReactiveCommand<Unit, Unit> OpenSubmitFormCommand { get; }

}
