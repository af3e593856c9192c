using IxmeRen.ViewModels.Constants;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A question of the FAQ, answered by the help page registered under PageKey.
/// </summary>
public class FaqItemViewModel : ViewModelBase
{
    public FaqItemViewModel(string question, string pageKey)
    {
        Question = question;
        PageKey = pageKey;
    }

    public string Question { get; }

    public string PageKey { get; }

    /// <summary>
    /// Opens the page that answers the question.
    /// </summary>
    public void Open() => GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo(PageKey);
}
