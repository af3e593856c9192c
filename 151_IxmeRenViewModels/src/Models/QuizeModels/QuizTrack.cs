using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.QuizeModels;

/// <summary>
/// The track a question of the quiz is about.
/// </summary>
public class QuizTrack
{
    public string Title { get; set; } = string.Empty;

    public string Artist { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

}
