/*
 * Base class for analytics providers: LogEvent runs the subclass's LogEventInternal on a
 * thread-pool task and sends any failure to the shared logger instead of throwing.
 */
using System;
using System.Threading.Tasks;
using IxmeRen.Analytics.Abstractions.Exceptions;
using IxmeRen.Shared.Sentry;

namespace IxmeRen.Analytics.Abstractions
{
    public abstract class BaseAnalyticsProvider : IAnalyticsProvider
    {
        protected abstract Task LogEventInternal(object @event);
        public abstract void SetUserProperty(AnalyticsUserPropertiesEnum key, string value);
        
        public void LogEvent(object @event)
        {
            // The task is never awaited, so callers return at once and never see send errors.
            Task.Run(async () =>
            {
                try
                {
                    await LogEventInternal(@event);
                }
                catch (Exception e)
                {
                    // The failure is wrapped with the concrete provider's type name so the log
                    // shows which one failed.
                    IxmeRenLogger.Logger.LogException(new AnalyticsServicesUnavailableException(GetType().Name, e), "");
                }
            });
        }
    }
}
