using System;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The movies input page: the user enters a movie's or show's title (or pastes its page's address)
/// and submits it; the submit hands the text to the delegate that the page's section gives, which
/// reads the title's soundtrack.
/// </summary>
public class MoviesInputViewModel : ViewModelBase
{
    public MoviesInputViewModel(Func<string, Task> submit)
    {
        SubmitCommand = ReactiveCommand.CreateFromTask<string>(text => submit(text?.Trim()));
    }

    /// <summary>
    /// Takes the entered text, which the page's submit button passes as its parameter.
    /// </summary>
    public ReactiveCommand<string, Unit> SubmitCommand { get; }
}
