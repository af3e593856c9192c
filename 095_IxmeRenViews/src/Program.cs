/*
 * Starts the desktop app as a single instance: a named mutex is checked without waiting, and a
 * second process simply returns. Sentry error reporting is set up only when the environment
 * reports the latest version and not a debug build, and the app run sits inside its using block so
 * reporting stays active until the desktop lifetime ends.
 */
using Avalonia;
using Avalonia.ReactiveUI;
using IxmeRen.AppEnvironment;
using IxmeRen.ViewModels.Api;
using Sentry;
using System;
using System.Threading;

namespace IxmeRen.Views
{
    internal class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            using var mutex = new Mutex(false, "Global\\IxmeRenApp");
            // Touching these types makes the SVG assembly load before XAML needs it.
            GC.KeepAlive(typeof(Avalonia.Svg.Skia.SvgImageExtension).Assembly);
            GC.KeepAlive(typeof(Avalonia.Svg.Skia.Svg).Assembly);

            // With a zero timeout, a running instance makes this call fail at once instead of
            // blocking.
            if (!mutex.WaitOne(0, false))
                return;

            if (IxmeRenEnvironment.IsLatestVersion && !IxmeRenEnvironment.IsDebug)
            {
                using (SentrySdk.Init((Action<SentryOptions>)(o =>
                {
                    o.Dsn = "https://public_key@sentry.example/1";
                    o.Debug = false;
                    o.Release = IxmeRenLogin.AppVersion;
                    o.IsGlobalModeEnabled = true;
                })))
                {
                    SentrySdk.ConfigureScope(scope =>
                    {
                        scope.Level = SentryLevel.Fatal;
                        scope.User = new SentryUser
                        {
                            IpAddress = "{{auto}}"
                        };
                    });
                    BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
                }
            }
            else
            {
                BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
            }
        }

        public static AppBuilder BuildAvaloniaApp()
        {
            return AppBuilder.Configure<App>().UsePlatformDetect().LogToTrace().UseSkia().UseReactiveUI();
        }
    }
}
