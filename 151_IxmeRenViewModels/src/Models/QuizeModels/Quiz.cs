
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.QuizeModels;

/// <summary>
/// A result of the quiz: the track of a question and the points the answer scored.
/// </summary>
public class Quiz
{
    public QuizTrack Track { get; set; } = new();

    public int Points { get; set; }

}
