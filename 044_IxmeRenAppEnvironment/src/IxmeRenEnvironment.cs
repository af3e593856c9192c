using Microsoft.Extensions.DependencyInjection;
using IxmeRen.Analytics.Abstractions;
using IxmeRen.Analytics.Abstractions.Mediator;
using IxmeRen.Shared.Analytics.AmplitudeAnalytics;
using IxmeRen.Shared.Analytics.GoogleSheetsAnalytics;
using libc.hwid;
using IxmeRen.Abstractions.Providers;
using IxmeRen.AppEnvironment.Helper;
using IxmeRen.Shared.Sentry;
using System.Diagnostics;

namespace IxmeRen.AppEnvironment
{
    public static class IxmeRenEnvironment
    {
        private static string? _availableVersion;
        public static readonly ServiceProvider ServiceProvider = BuildServiceCollection().BuildServiceProvider();
        public const string AppVersion = "4.10.487";
        public static IIxmeRenAnalyticsMediator AnalyticsProvider => ServiceProvider.GetRequiredService<IIxmeRenAnalyticsMediator>();

        public static ServiceCollection BuildServiceCollection()
        {
            var serviceCollection = new ServiceCollection();
            serviceCollection.AddSingleton<IIxmeRenAnalyticsMediator, IxmeRenAnalyticsMediator>();
            serviceCollection
                .AddSingleton<IAnalyticsProvider, GoogleSheetsAnalytics>(_ => new GoogleSheetsAnalytics())
                .AddSingleton<IAnalyticsProvider, AmplitudeAnalytics>(_ =>
                    new AmplitudeAnalytics(HwId.Generate(), AppVersion, new Random().NextInt64())
                );
            return serviceCollection;
        }

        public static string AvailableVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(_availableVersion)) return _availableVersion;
                try
                {
                    _availableVersion = Task.Run(VersionLoader.GetAvailableVersion).Result;
                }
                catch (Exception e)
                {
                    IxmeRenLogger.Logger.LogException(e);
                    _availableVersion = AppVersion;
                }

                return _availableVersion;
            }
        }

        public static bool IsLatestVersion => AppVersion == AvailableVersion;

        public static bool IsDebug =>
#if DEBUG
            true;
#else
                false;
#endif

        public static void RestartApp()
        {
            try
            {
                RunAppInstance();
            }
            catch
            {
                // ignored
            }

            MainWindowProvider.MainWindow.Close();
        }

        public static void RunAppInstance()
        {
            var exePath = Process.GetCurrentProcess().MainModule?.FileName;
            if (string.IsNullOrEmpty(exePath)) return;

            string shell;
            string[] args;
            if (OperatingSystem.IsWindows())
            {
                shell = "powershell";
                args = new[] { "-Command", $"Start-Sleep -Seconds {1}; Start-Process '{exePath.Replace("'", "''")}'" };
            }
            else if (OperatingSystem.IsMacOS())
            {
                // Має відкрити bundle цілком, а не просто сам execуted файл, з бандлу.
                var appBundlePath = exePath;
                var macAppBundle = exePath.IndexOf(".app/", StringComparison.Ordinal);
                if (macAppBundle != -1)
                {
                    appBundlePath = exePath.Substring(0, macAppBundle + 4);
                }

                shell = "sh";
                args = new[] { "-c", $"sleep {1} && open -n \"$0\"", appBundlePath };
            }
            else if (OperatingSystem.IsLinux())
            {
                shell = "sh";
                args = new[] { "-c", $"sleep {1} && \"$0\"", exePath };
            }
            else
            {
                Process.Start(exePath);
                return;
            }

            var startInfo = new ProcessStartInfo
            {
                FileName = shell,
                CreateNoWindow = true,
                UseShellExecute = false
            };
            foreach (var arg in args) startInfo.ArgumentList.Add(arg);
            Process.Start(startInfo);
        }
    }
}
