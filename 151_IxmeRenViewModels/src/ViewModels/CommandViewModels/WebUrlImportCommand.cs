using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;

namespace IxmeRen.ViewModels.ViewModels.CommandViewModels;

/// <summary>
/// "Import from Web URL": opens the page where the user pastes the address (a movie section's opens the
/// movies input page, which takes a title too); its submit goes back to the section's page and imports
/// the text there.
/// </summary>
public sealed class WebUrlImportCommand : CommandViewModelBase
{
    private readonly string _title;
    private readonly Func<string, Task<bool>> _import;
    private readonly bool _movies;

    public WebUrlImportCommand(string title, Func<string, Task<bool>> import, bool movies = false)
        : base(Constants.Commands.WebUrlImport, "Import")
    {
        _title = title;
        _import = import;
        _movies = movies;
    }

    public override Task ExecuteAsync(object parameter)
    {
        ViewModelBase page = _movies ? new MoviesInputViewModel(SubmitAsync) : new WebUrlInputViewModel(_title, SubmitAsync);
        GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(_movies ? "MoviesInputPage" : "WebUrlInputPage", page);
        return Task.CompletedTask;
    }

    private Task SubmitAsync(string text)
    {
        GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
        return string.IsNullOrEmpty(text) ? Task.CompletedTask : _import(text);
    }
}
