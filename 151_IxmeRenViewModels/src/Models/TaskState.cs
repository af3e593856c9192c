namespace IxmeRen.ViewModels.Models;

/// <summary>
/// State of a queued job (a transfer, a sync); the finished states come last, from Complete on.
/// </summary>
public enum TaskState
{
    Waiting,
    Running,
    Complete,
    Failed,
    Canceled
}
