namespace IxmeRen.Analytics.Abstractions.Mediator
{
    /// <summary>
    /// The one analytics entry point the program holds: it hands each event and user property on
    /// to every registered provider.
    /// </summary>
    public interface IIxmeRenAnalyticsMediator
    {
        void LogEvent(object @event);
        void SetUserProperty(AnalyticsUserPropertiesEnum key, string value);
    }
}
