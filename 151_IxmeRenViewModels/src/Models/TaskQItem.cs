using ReactiveUI;

namespace IxmeRen.ViewModels.Models;

/// <summary>
/// A job in the main view's queue (a transfer, a sync) and its state.
/// </summary>
public class TaskQItem : ReactiveObject
{
    private TaskState _state;
    private double _progress;

    public TaskQItem(string title)
    {
        Title = title;
    }

    public string Title { get; }

    public TaskState State
    {
        get => _state;
        set => this.RaiseAndSetIfChanged(ref _state, value);
    }

    public double Progress
    {
        get => _progress;
        set => this.RaiseAndSetIfChanged(ref _progress, value);
    }
}
