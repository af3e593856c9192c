namespace IxmeRen.Views.Converters;

/// <summary>
/// The auto-sync page's name for PeriodEnumConverter: a period's label ("Each Day", ...).
/// </summary>
public class SynchronizationPeriodLocalizationConverter : PeriodEnumConverter
{
}
