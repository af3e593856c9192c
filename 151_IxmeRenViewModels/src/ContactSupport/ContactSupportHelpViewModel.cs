using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;
using Serilog;
using Serilog.Events;

namespace IxmeRen.ViewModels.ContactSupport;

/// <summary>
/// The support help page ("Support Help"): a new support ticket is a letter to support, the user's tickets are on
/// the support site, and the program's log keeps every step or only the errors.
/// </summary>
public class ContactSupportHelpViewModel : HelpViewModel
{
    /// <summary>
    /// The program's logger as the start made it, which writes every step; null until the level is first set.
    /// </summary>
    private static ILogger _stepsLogger;

    public ContactSupportHelpViewModel()
    {
        ConfigureLogLevelCommand = ReactiveCommand.CreateFromTask(ConfigureLogLevelAsync);
        CreateSupportTicketCommand = ReactiveCommand.Create(() =>
            GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateTo("Contact Support"));
        OpenSupportCasesListCommand = ReactiveCommand.Create(() => IxmeRenConfig.SupportCasesPage.OpenUrl());
    }

    public ReactiveCommand<Unit, Unit> ConfigureLogLevelCommand { get; }

    public ReactiveCommand<Unit, Unit> CreateSupportTicketCommand { get; }

    public ReactiveCommand<Unit, Unit> OpenSupportCasesListCommand { get; }

    /// <summary>
    /// The lowest level that the program's log keeps: Information (every step) or Error (only the errors).
    /// </summary>
    public static LogEventLevel LogLevel { get; private set; } = LogEventLevel.Information;

    /// <summary>
    /// Makes the program's log keep the messages from the level up: at Error the start's logger gets only the errors.
    /// </summary>
    public static void SetLogLevel(LogEventLevel level)
    {
        _stepsLogger ??= IxmeRenLogger.SerilogLogger;
        IxmeRenLogger.SerilogLogger = level <= LogEventLevel.Information || _stepsLogger == null
            ? _stepsLogger
            : new LoggerConfiguration().MinimumLevel.Is(level).WriteTo.Logger(_stepsLogger).CreateLogger();
        LogLevel = level;
        IxmeRenLogger.Logger.LogInfo($"Log level: {level}");
    }

    private async Task ConfigureLogLevelAsync()
    {
        var answer = await MessageBox.ShowMessage(LocalizationProvider.Localization.Strings["LogLevelQuestion"],
            ButtonEnum.YesNo, Icon.Info);
        if (answer is ButtonResult.Yes or ButtonResult.No)
        {
            SetLogLevel(answer == ButtonResult.Yes ? LogEventLevel.Information : LogEventLevel.Error);
        }
    }
}
