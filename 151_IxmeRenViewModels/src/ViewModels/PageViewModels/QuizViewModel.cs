using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.QuizeModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.PageViewModels;

/// <summary>
/// The music quiz: questions about the user's tracks, one at a time; an answer scores and moves to
/// the next question, and the results page shows the score. Making the questions from the user's
/// library belongs to a later issue; the quiz runs the questions it is given.
/// </summary>
public class QuizViewModel : QuizResultsViewModel
{
    private readonly List<QuizQuestion> _questions = new();
    private QuizQuestion _currentQuestion;
    private bool _isLoading;
    private string _loadingText = string.Empty;
    private TimeSpan _timeLeft;

    public QuizViewModel()
    {
        AnswerCommand = ReactiveCommand.Create<QuizAnswer>(Answer);
        RestartCommand = ReactiveCommand.Create(Restart);
        InitializeQuizCommand = ReactiveCommand.Create<object>(_ => Restart());
        DisposeQuizCommand = ReactiveCommand.Create<object>(_ => { CurrentQuestion = null; });
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        ShowHelp = ReactiveCommand.Create(() => { });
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

    private void Restart()
    {
        Score = 0;
        CorrectAnswersCount = 0;
        Results.Clear();
        CurrentQuestion = _questions.FirstOrDefault();
    }

    private void Answer(QuizAnswer answer)
    {
        if (CurrentQuestion == null || answer == null)
        {
            return;
        }

        var points = answer.IsCorrect ? 1 : 0;
        Score += points;
        CorrectAnswersCount += points;
        Results.Add(new Quiz { Track = CurrentQuestion.Track, Points = points });

        var index = _questions.IndexOf(CurrentQuestion);
        CurrentQuestion = index + 1 < _questions.Count ? _questions[index + 1] : null;
        if (CurrentQuestion == null)
        {
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("QuizResultsPage");
        }
    }
}
