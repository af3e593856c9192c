using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.QuizeModels;

/// <summary>
/// A question of the quiz: its number, what it asks, its track and the answers offered.
/// </summary>
public class QuizQuestion
{
    public int Number { get; set; }

    public string Text { get; set; } = string.Empty;

    public QuizTrack Track { get; set; } = new();

    public List<QuizAnswer> Answers { get; set; } = new();

}
