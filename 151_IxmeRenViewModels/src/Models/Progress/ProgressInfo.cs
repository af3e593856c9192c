namespace IxmeRen.ViewModels.Models.Progress;

/// <summary>
/// A step of a long job: how far it is (0 to 100) and what it is doing.
/// </summary>
public class ProgressInfo
{
    public ProgressInfo(double percentage, string message = null)
    {
        Percentage = percentage;
        Message = message ?? string.Empty;
    }

    public double Percentage { get; }

    public string Message { get; }
}
