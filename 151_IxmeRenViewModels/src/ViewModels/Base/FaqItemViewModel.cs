using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.Base;

/// <summary>
/// A question of the FAQ and its answer.
/// </summary>
public class FaqItemViewModel : ViewModelBase
{
    private string _question = string.Empty;
    private string _answer = string.Empty;
    private string _url = string.Empty;
    private bool _isExpanded;

    public string Question
    {
        get => _question;
        set => this.RaiseAndSetIfChanged(ref _question, value);
    }

    public string Answer
    {
        get => _answer;
        set => this.RaiseAndSetIfChanged(ref _answer, value);
    }

    public string Url
    {
        get => _url;
        set => this.RaiseAndSetIfChanged(ref _url, value);
    }

    public bool IsExpanded
    {
        get => _isExpanded;
        set => this.RaiseAndSetIfChanged(ref _isExpanded, value);
    }

}
