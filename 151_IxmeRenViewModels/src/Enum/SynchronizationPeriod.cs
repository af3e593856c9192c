namespace IxmeRen.ViewModels.Enum;

/// <summary>
/// How often an automatic sync runs.
/// </summary>
public enum SynchronizationPeriod
{
    Day,
    Week,
    Month
}
