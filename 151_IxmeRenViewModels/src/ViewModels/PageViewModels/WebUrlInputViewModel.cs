using System;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The page where the user pastes a web page's address for a section to import: the submit hands the
/// address to the delegate that the section's import command gives.
/// </summary>
public class WebUrlInputViewModel : ViewModelBase
{
    public WebUrlInputViewModel(string title, Func<string, Task> submit)
    {
        Title = title;
        SubmitCommand = ReactiveCommand.CreateFromTask<string>(text => submit(text?.Trim()));
    }

    /// <summary>
    /// The section imported into, the page's header.
    /// </summary>
    public string Title { get; }

    /// <summary>
    /// Takes the pasted address, which the page's submit button passes as its parameter.
    /// </summary>
    public ReactiveCommand<string, Unit> SubmitCommand { get; }
}
