using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.QuizeModels;

/// <summary>
/// An answer offered for a question of the quiz.
/// </summary>
public class QuizAnswer
{
    public string Text { get; set; } = string.Empty;

    public bool IsCorrect { get; set; }

}
