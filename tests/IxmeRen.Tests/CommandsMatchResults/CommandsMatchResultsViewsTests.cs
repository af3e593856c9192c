/*
 * Shows transfer, match and result views headlessly with their view models. The configurator test
 * drives the handshake between ConfigureAsync, which returns a pending task, and the window's
 * confirm and cancel commands that complete it. The add-to-playlist test follows the confirm
 * button's enabled state through the searcher. The last test binds each listed match and result
 * page and window to parts of MainViewModel, and fails on any binding warning that WarningSink
 * records.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Logging;
using Avalonia.VisualTree;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.SearchModels;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;
using IxmeRen.Views.Views.Commands;
using IxmeRen.Views.Views.Match;
using IxmeRen.Views.Views.Match.ModalWindows;
using IxmeRen.Views.Views.Transfers;
using IxmeRen.Views.Views.TransferResult;
using IxmeRen.Views.Views.TransferResult.ExportConfigurator;
using IxmeRen.Views.Controls;
using ReactiveUI;
using Xunit;

namespace IxmeRen.Tests.Views.CommandsMatchResults;

public class CommandsMatchResultsViewsTests
{
    [AvaloniaFact]
    public void PlaylistConfiguratorAnswersTheWaitingTransfer()
    {
        // One view model serves two requests in turn, and each request gets a fresh window.
        var configurator = new TransferPlaylistConfiguratorViewModel();

        // The task stays pending until a window bound to this view model confirms or cancels.
        var confirmed = configurator.ConfigureAsync(new IxmeRenPlayList { Title = "Road trip" });
        var window = new TransferPlaylistConfiguratorWindow { DataContext = configurator };
        window.Show();
        // The window's text box shows the playlist title handed to ConfigureAsync.
        Assert.Contains(window.GetVisualDescendants().OfType<TextBox>(), box => box.Text == "Road trip");
        // Confirming completes the task with true and hides the window.
        window.ConfirmCommand();
        Assert.True(confirmed.IsCompleted && confirmed.Result);
        Assert.False(window.IsVisible);

        var cancelled = configurator.ConfigureAsync(new IxmeRenPlayList { Title = "Gym" });
        // Still pending, because no window has answered yet.
        Assert.False(cancelled.IsCompleted);
        window = new TransferPlaylistConfiguratorWindow { DataContext = configurator };
        window.Show();
        // Cancelling completes the task with false.
        window.CancelCommand();
        Assert.True(cancelled.IsCompleted);
        Assert.False(cancelled.Result);
    }

    [AvaloniaFact]
    public void AddToPlaylistIsConfirmedOnlyOnceAFoundPlaylistIsPicked()
    {
        var searcher = new MediaItemsSearcher(new[]
        {
            new IxmeRenPlayList { Title = "Morning Jazz" }, new IxmeRenPlayList { Title = "Evening Rock" }
        });
        // A command is given so the button has one to run. The button still starts disabled,
        // because no playlist has been picked.
        var viewModel = new AddToPlaylistViewModel(searcher) { AddToPlaylistCommand = ReactiveCommand.Create(() => { }) };
        var window = new AddToPlaylistWindow { DataContext = viewModel };
        window.Show();
        // The first visible CloseWindowButton is taken as the confirm button.
        var confirm = window.GetVisualDescendants().OfType<CloseWindowButton>().First(b => b.IsEffectivelyVisible);
        Assert.False(confirm.IsEffectivelyEnabled);

        // Lower-case "rock" finds "Evening Rock", so the filter ignores case.
        searcher.SearchText = "rock";
        var found = Assert.Single(searcher.FilteredItems);
        Assert.Equal("Evening Rock", found.Model.Title);
        // Picking the found item enables confirm.
        searcher.SelectedItem = found;
        Assert.True(confirm.IsEffectivelyEnabled);
        window.Close();
    }

    [AvaloniaFact]
    public void MatchAndResultViewsOpenWithTheViewModelsTheNavigationHandsInWithoutBindingErrors()
    {
        // MainViewModel supplies MatchVM, ResultVM and itself, which are the contexts these views
        // receive.
        var main = new MainViewModel();
        var sink = new WarningSink();
        var previous = Logger.Sink;
        Logger.Sink = sink;
        try
        {
            // As Helpers/NavigationBuilder.cs registers them: every match view shares MatchVM.
            var pages = new (Control Page, object Context)[]
            {
                (new MatchPage(), main.MatchVM), (new MatchPlaylistPage(), main.MatchVM), (new MatchSearchTrackPage(), main.MatchVM),
                (new ResultPage(), main.ResultVM), (new ResultHistoryPage(), main), (new ResultSearchPage(), main)
            };
            foreach (var (page, context) in pages)
            {
                page.DataContext = context;
                // Pages are controls rather than windows, so each is hosted in a window so it can
                // be shown and bound.
                var window = new Window { Width = 900, Height = 700, Content = page };
                window.Show();
                window.Close();
            }

            var windows = new (Window Window, object Context)[]
            {
                (new MatchSearchTrackWindow(), main.MatchVM), (new ManageIgnoredWindow(), main.MatchVM),
                (new ExportTransferResultConfiguratorWindow(), main.ResultVM.ExportTransferResultConfiguratorVm)
            };
            foreach (var (window, context) in windows)
            {
                window.DataContext = context;
                window.Show();
                window.Close();
            }
        }
        finally
        {
            Logger.Sink = previous;
        }

        Assert.Empty(sink.Warnings);
    }

    /// <summary>
    /// Avalonia checks IsEnabled before logging, so only warnings and errors from the Binding area
    /// reach Log.
    /// </summary>
    private class WarningSink : ILogSink
    {
        public List<string> Warnings { get; } = new();

        public bool IsEnabled(LogEventLevel level, string area) => level >= LogEventLevel.Warning && area == LogArea.Binding;

        public void Log(LogEventLevel level, string area, object source, string messageTemplate) =>
            Warnings.Add($"{messageTemplate} ({source})");

        /// <summary>
        /// This overload adds the message's values in brackets before the source, so the failure
        /// text carries them.
        /// </summary>
        public void Log(LogEventLevel level, string area, object source, string messageTemplate, params object[] propertyValues) =>
            Warnings.Add($"{messageTemplate} [{string.Join(", ", propertyValues)}] ({source})");
    }
}
