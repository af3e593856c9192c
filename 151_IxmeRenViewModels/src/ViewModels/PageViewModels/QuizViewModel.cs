using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.QuizeModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The music quiz: questions about the tracks of the libraries that the sections have read (which artist performs
/// a track; four answers), one at a time. A right answer scores a point; an answer, or the end of the question's
/// time, moves to the next question, and after the last the results page shows the score.
/// </summary>
public class QuizViewModel : QuizResultsViewModel
{
    public static readonly TimeSpan QuestionTime = TimeSpan.FromSeconds(15);
    private const int QuestionsLimit = 10;
    private const int AnswersCount = 4;

    private readonly List<QuizQuestion> _questions = new();
    private readonly IScheduler _scheduler;
    private readonly Func<IEnumerable<SectionViewModelBase>> _sections;
    private readonly Random _random = new();
    private IDisposable _timer;
    private QuizQuestion _currentQuestion;
    private bool _isLoading;
    private string _loadingText = string.Empty;
    private TimeSpan _timeLeft;

    public QuizViewModel(IScheduler scheduler = null, Func<IEnumerable<SectionViewModelBase>> sections = null)
    {
        _scheduler = scheduler ?? RxApp.MainThreadScheduler;
        _sections = sections ?? (() => MainViewModel?.Sections ?? Enumerable.Empty<SectionViewModelBase>());
        AnswerCommand = ReactiveCommand.Create<QuizAnswer>(Answer);
        RestartCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("QuizPage"));
        InitializeQuizCommand = ReactiveCommand.CreateFromTask<object>(_ => InitializeQuizAsync());
        DisposeQuizCommand = ReactiveCommand.Create<object>(_ =>
        {
            StopTimer();
            CurrentQuestion = null;
        });
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        ShowHelp = ReactiveCommand.CreateFromTask(() => MessageBox.ShowHelp(Text("Help")));
    }

    public QuizQuestion CurrentQuestion
    {
        get => _currentQuestion;
        private set => SetProperty(ref _currentQuestion, value);
    }

    public int QuestionsCount => _questions.Count;

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    public string LoadingText
    {
        get => _loadingText;
        set => SetProperty(ref _loadingText, value);
    }

    public TimeSpan TimeLeft
    {
        get => _timeLeft;
        set => SetProperty(ref _timeLeft, value);
    }

    public ReactiveCommand<QuizAnswer, Unit> AnswerCommand { get; }
    public ReactiveCommand<Unit, Unit> RestartCommand { get; }
    public ReactiveCommand<object, Unit> InitializeQuizCommand { get; }
    public ReactiveCommand<object, Unit> DisposeQuizCommand { get; }
    public ReactiveCommand<Unit, Unit> BackCommand { get; }
    public ReactiveCommand<Unit, Unit> ShowHelp { get; }

    /// <summary>
    /// Starts the quiz over with these questions: the score is cleared, the first question's time runs.
    /// </summary>
    public void SetQuestions(IEnumerable<QuizQuestion> questions)
    {
        _questions.Clear();
        _questions.AddRange(questions);
        this.RaisePropertyChanged(nameof(QuestionsCount));
        Restart();
    }

    /// <summary>
    /// A question for each of some tracks (at most <see cref="QuestionsLimit"/>, in a random order): which artist
    /// performs it, the right artist among others of the tracks. Tracks without a title or an artist are left out;
    /// with fewer than two artists there is no question to ask.
    /// </summary>
    public static List<QuizQuestion> MakeQuestions(IEnumerable<IxmeRenTrack> tracks, Random random)
    {
        var known = tracks.Where(x => !string.IsNullOrWhiteSpace(x.Title) && !string.IsNullOrWhiteSpace(x.Artist))
            .DistinctBy(x => (x.Title.Trim().ToLowerInvariant(), x.Artist.Trim().ToLowerInvariant())).ToList();
        var artists = known.Select(x => x.Artist.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        if (artists.Count < 2)
        {
            return new List<QuizQuestion>();
        }

        return known.OrderBy(_ => random.Next()).Take(QuestionsLimit).Select((track, i) => new QuizQuestion
        {
            Number = i + 1,
            Text = string.Format(Text("Question"), track.Title.Trim()),
            Track = new QuizTrack { Title = track.Title.Trim(), Artist = track.Artist.Trim(), Image = track.ImageUrl ?? string.Empty },
            Answers = artists.Where(x => !x.Equals(track.Artist.Trim(), StringComparison.OrdinalIgnoreCase))
                .OrderBy(_ => random.Next()).Take(AnswersCount - 1).Select(x => new QuizAnswer { Text = x })
                .Append(new QuizAnswer { Text = track.Artist.Trim(), IsCorrect = true })
                .OrderBy(_ => random.Next()).ToList()
        }).ToList();
    }

    /// <summary>
    /// Makes the questions from the tracks of the libraries that the sections have read.
    /// </summary>
    private async Task InitializeQuizAsync()
    {
        StopTimer();
        LoadingText = Text("Loading");
        IsLoading = true;
        var tracks = new List<IxmeRenTrack>();
        try
        {
            foreach (var section in _sections().Where(StatsViewModel.HasLibrary).ToList())
            {
                tracks.AddRange((await StatsLibrary.ReadAsync(section, false)).Tracks);
            }
        }
        finally
        {
            IsLoading = false;
        }

        SetQuestions(MakeQuestions(tracks, _random));
        if (QuestionsCount == 0)
        {
            _ = MessageBox.ShowMessage(Text("NoTracks"));
        }
    }

    private void Restart()
    {
        StopTimer();
        Score = 0;
        CorrectAnswersCount = 0;
        Results.Clear();
        CurrentQuestion = _questions.FirstOrDefault();
        TimeLeft = QuestionTime;
        if (CurrentQuestion != null)
        {
            _timer = Observable.Interval(TimeSpan.FromSeconds(1), _scheduler).Subscribe(_ => Tick());
        }
    }

    private void Tick()
    {
        TimeLeft -= TimeSpan.FromSeconds(1);
        if (TimeLeft <= TimeSpan.Zero)
        {
            MoveOn(0);
        }
    }

    private void Answer(QuizAnswer answer)
    {
        if (CurrentQuestion != null && answer != null)
        {
            MoveOn(answer.IsCorrect ? 1 : 0);
        }
    }

    /// <summary>
    /// Scores the current question and shows the next one, or the results after the last.
    /// </summary>
    private void MoveOn(int points)
    {
        if (CurrentQuestion == null)
        {
            return;
        }

        Score += points;
        CorrectAnswersCount += points > 0 ? 1 : 0;
        Results.Add(new Quiz { Track = CurrentQuestion.Track, Points = points });

        var index = _questions.IndexOf(CurrentQuestion);
        CurrentQuestion = index + 1 < _questions.Count ? _questions[index + 1] : null;
        TimeLeft = QuestionTime;
        if (CurrentQuestion == null)
        {
            StopTimer();
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("QuizResultsPage");
        }
    }

    private void StopTimer()
    {
        _timer?.Dispose();
        _timer = null;
    }

    private static string Text(string key) => LocalizationProvider.Localization["Quiz." + key]?.ToString();
}
