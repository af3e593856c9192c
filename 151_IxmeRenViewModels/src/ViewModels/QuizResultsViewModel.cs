using IxmeRen.ViewModels.Models.QuizeModels;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels;

/// <summary>
/// The results of a quiz: the score, the correct answers and the points of each question.
/// </summary>
public class QuizResultsViewModel : ViewModelBase
{
    private int _score;
    private int _correctAnswersCount;

    public int Score
    {
        get => _score;
        set => this.RaiseAndSetIfChanged(ref _score, value);
    }

    public int CorrectAnswersCount
    {
        get => _correctAnswersCount;
        set => this.RaiseAndSetIfChanged(ref _correctAnswersCount, value);
    }

    public ObservableCollection<Quiz> Results { get; } = new();

    public int Points => Score;
    /// <summary>The quiz these results are of (the results page restarts it).</summary>
    public QuizViewModel QuizViewModel => this as QuizViewModel;
}
