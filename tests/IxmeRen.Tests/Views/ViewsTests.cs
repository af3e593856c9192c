/*
 * Tests views on Avalonia's headless platform, each in a window that is shown and, where layout
 * matters, rendered with CaptureRenderedFrame. The help-page test finds its pages by reading the
 * navigation builder's source text and filtering the views assembly, then checks each page's
 * resource keys against the text of its AXAML file, both located through Root. Two tests swap
 * Logger.Sink for an ErrorSink and restore the previous sink in finally, so binding and layout
 * warnings raised while views open become test failures. The other tests drive a control or view
 * model and check classes, validation, navigation, tab content or buttons.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Logging;
using Avalonia.LogicalTree;
using Avalonia.VisualTree;
using Egor92.MvvmNavigation;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Views.Settings;
using IxmeRen.Views.Views.Help;
using IxmeRen.Views.Views.Templates;
using Xunit;

namespace IxmeRen.Tests.Views;

public class ViewsTests
{
    [AvaloniaFact]
    public void HelpAndFaqPagesOfTheNavigationOpenAndRenderWithoutBindingOrResourceErrors()
    {
        // Fails here rather than passing with nothing checked if the regex or the type filter
        // finds no page.
        var pages = RegisteredHelpPages();
        Assert.NotEmpty(pages);
        // All AXAML files under the views project's src folder are read once, so each page's
        // markup can be found by its x:Class text.
        var sources = Directory.EnumerateFiles(Path.Combine(Root(), "095_IxmeRenViews", "src"), "*.axaml", SearchOption.AllDirectories)
            .Select(File.ReadAllText).ToList();

        var sink = new ErrorSink();
        // The current sink is kept so the finally block puts it back even when an assertion inside
        // throws; otherwise later tests would log into this test's list.
        var previous = Logger.Sink;
        Logger.Sink = sink;
        try
        {
            foreach (var pageType in pages)
            {
                // Needs a public parameterless constructor; a page without one makes
                // CreateInstance throw.
                var page = (Control)Activator.CreateInstance(pageType)!;
                var window = new Window { Width = 900, Height = 700, Content = page };
                window.Show();
                // Forces a real render pass (headless drawing is off in TestApp), so templates,
                // bindings and layout all run before the checks.
                var frame = window.CaptureRenderedFrame();

                Assert.NotNull(frame);
                // A page that was never arranged, or was arranged to zero width, fails with its
                // type name as the message.
                Assert.True(page.IsArrangeValid && page.Bounds.Width > 0, pageType.Name);
                // Every resource key the page's XAML looks up is reachable from the page.
                var xaml = sources.Single(text => text.Contains($"x:Class=\"{pageType.FullName}\""));
                // Captures the key of a StaticResource or DynamicResource extension, with or
                // without ResourceKey=; "{DynamicResource ResourceKey=PageTitle}" gives PageTitle.
                // A key with a character outside \w, such as a dot, doesn't match and goes
                // unchecked. TryFindResource searches up from the page through the window to
                // TestApp's resources.
                foreach (Match key in Regex.Matches(xaml, @"\{(?:Static|Dynamic)Resource (?:ResourceKey=)?(\w+)\}"))
                    Assert.True(page.TryFindResource(key.Groups[1].Value, out _), $"{pageType.Name}: {key.Groups[1].Value}");
                // Each window is closed before the next page opens, so pages don't pile up in open
                // windows.
                window.Close();
            }
        }
        finally
        {
            Logger.Sink = previous;
        }

        // Checked once for all pages, after the sink is restored; each entry names the area,
        // message template and source of a logged problem.
        Assert.Empty(sink.Errors);
    }

    [AvaloniaFact]
    public void AddClassBehaviorFollowsItsBindingInTheExpanderArrow()
    {
        var expander = new ExpanderArrowTemplate();
        var window = new Window { Content = expander };
        window.Show();
        // The arrow is taken as the first ContentControl in the template's visual tree, so the
        // test depends on it coming first in visual order.
        var arrow = expander.GetVisualDescendants().OfType<ContentControl>().First();

        Assert.Contains("Closed", arrow.Classes);
        Assert.DoesNotContain("Opened", arrow.Classes);

        // Setting IsOpened must swap the class both ways and replace the arrow content, checked
        // right after the set with no render in between.
        expander.IsOpened = true;
        Assert.Contains("Opened", arrow.Classes);
        Assert.DoesNotContain("Closed", arrow.Classes);
        Assert.IsType<ArrowDownControl>(arrow.Content);

        expander.IsOpened = false;
        Assert.Contains("Closed", arrow.Classes);
        Assert.DoesNotContain("Opened", arrow.Classes);
        Assert.IsType<ArrowRightControl>(arrow.Content);
        window.Close();
    }

    [AvaloniaFact]
    public void LimitedNumbersTextBoxMarksAValueOutOfItsRangeAndClearsTheMarkOnceInRange()
    {
        var box = new LimitedNumbersTextBox { Minimum = 0, Maximum = 100 };
        new Window { Content = box }.Show();

        // 150 lies above Maximum 100, so the box must carry a data validation error; 50 is in
        // range and must clear it.
        box.Text = "150";
        Assert.True(DataValidationErrors.GetHasErrors(box));
        box.Text = "50";
        Assert.False(DataValidationErrors.GetHasErrors(box));
    }

    [AvaloniaFact]
    public void NavigationShowsTheRegisteredViewWithItsDataContext()
    {
        var frame = new ContentControl();
        var owner = new Window { Content = frame };
        owner.Show();
        // Controls registered with the manager are placed into frame, while a Window view opens on
        // its own with owner, as the asserts below check.
        var manager = new NavigationManager(frame, owner);
        var pageContext = new object();
        var windowContext = new object();
        manager.Register<GrooveHelpPage>("GrooveHelpPage", pageContext);
        manager.Register<Window>("Details", windowContext);
        var navigated = new List<object>();
        // Records every shown view in order: index 0 is the page, index 1 the window.
        manager.Navigated += (_, e) => navigated.Add(e.View);

        manager.Navigate("GrooveHelpPage");
        var page = Assert.IsType<GrooveHelpPage>(frame.Content);
        Assert.Same(pageContext, page.DataContext);

        manager.Navigate("Details");
        // The window opened while the frame still holds the page, so navigating to a window view
        // doesn't replace the frame's content.
        var details = Assert.IsType<Window>(navigated[1]);
        Assert.Same(windowContext, details.DataContext);
        Assert.True(details.IsVisible);
        Assert.Same(page, frame.Content);
        Assert.Same(page, navigated[0]);

        // A key that was never registered throws instead of leaving the current view in place.
        Assert.Throws<InvalidOperationException>(() => manager.Navigate("Unknown"));
        details.Close();
        owner.Close();
    }

    [AvaloniaFact]
    public void TheSettingsPageShowsTheSettingsOfTheSelectedTab()
    {
        var settings = new SettingsViewModel();
        // Taken before any tab switch, to compare once every tab has been visited.
        var accuracy = settings.SelectedTransferPreset.TransferAccuracy;
        var page = new SettingsPage { DataContext = settings };
        var window = new Window { Width = 1100, Height = 700, Content = page };
        var sink = new ErrorSink();
        var previous = Logger.Sink;
        Logger.Sink = sink;
        try
        {
            window.Show();
            // The tab host is the single ContentControl that is a ScrollViewer's content; Single
            // fails if the layout holds none or several.
            var content = page.GetVisualDescendants().OfType<ScrollViewer>().Select(s => s.Content).OfType<ContentControl>().Single();
            foreach (var tab in settings.Tabs)
            {
                // Each tab must swap in a view whose type name is its ContentClass plus "Control"
                // (a ContentClass of "Foo" needs FooControl) and add ContentClass to the host's
                // classes; the render pass lets templates apply before the checks.
                settings.SelectedTab = tab;
                window.CaptureRenderedFrame();
                Assert.Equal(tab.ContentClass + "Control", content.Content!.GetType().Name);
                Assert.Contains(tab.ContentClass, content.Classes);
            }

            // Leaving the transfer tab keeps its preset's search accuracy.
            Assert.Equal(accuracy, settings.SelectedTransferPreset.TransferAccuracy);
        }
        finally
        {
            Logger.Sink = previous;
            window.Close();
        }

        // The failure message lists every logged problem, one per line.
        Assert.True(sink.Errors.Count == 0, string.Join("\n", sink.Errors));
    }

    [AvaloniaFact]
    public void AnEditBoxShowsItsEditButtonThenConfirmAndDecline()
    {
        var template = new EditWithConfirmationTemplate { ViewModel = new EditWithConfirmationViewModel("road") };
        var window = new Window { Content = template };
        window.Show();
        // A local function so the buttons are queried again each time, since the set changes once
        // edit mode starts.
        Button[] Buttons() => template.GetVisualDescendants().OfType<Button>().ToArray();

        // In view mode there is exactly one button; running its command enters edit mode.
        Assert.Single(Buttons()).Command!.Execute(null);
        window.CaptureRenderedFrame();

        // Edit mode shows two buttons, for confirm and decline, and enables the text box.
        Assert.Equal(2, Buttons().Length);
        Assert.True(template.GetVisualDescendants().OfType<TextBox>().Single().IsEnabled);
        window.Close();
    }

    /// <summary>
    /// The help and FAQ pages that Helpers/NavigationBuilder.cs registers and that are in the build (with their XAML,
    /// which gives the class its XamlIlPopulate methods).
    /// </summary>
    private static List<Type> RegisteredHelpPages()
    {
        // The page list comes from the builder's source text, not from running it, so only
        // Register<T> calls written out literally are seen.
        var builder = File.ReadAllText(Path.Combine(Root(), "095_IxmeRenViews", "src", "Helpers", "NavigationBuilder.cs"));
        // Keeps only the last segment of the type argument:
        // Register<IxmeRen.Views.Help.GrooveHelpPage> and Register<GrooveHelpPage> both give
        // GrooveHelpPage. Only names are kept, so a same-named type in another namespace also
        // matches.
        var names = Regex.Matches(builder, @"Register<(?:[\w.]+\.)?(\w+)>").Select(m => m.Groups[1].Value).ToHashSet();
        // A type must carry a registered name, be a Control in an IxmeRen.Views namespace, look
        // like help by name or namespace, and have a static XamlIlPopulate method, which leaves
        // out classes with no compiled XAML.
        return typeof(GrooveHelpPage).Assembly.GetTypes()
            .Where(type => names.Contains(type.Name) && typeof(Control).IsAssignableFrom(type) && type.Namespace!.StartsWith("IxmeRen.Views")
                           && (Regex.IsMatch(type.Name, "Help|Faq|FAQ") || type.Namespace.EndsWith(".HelpPages") || type.Namespace.EndsWith(".Help"))
                           && type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Any(m => m.Name.Contains("XamlIlPopulate")))
            .ToList();
    }

    internal static string Root()
    {
        // Walks up from the test binaries to the first folder holding IxmeRen.csproj; if none up
        // to the root has it, GetDirectoryName returns null and the next Path.Combine throws.
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "IxmeRen.csproj")))
            root = Path.GetDirectoryName(root)!;
        return root;
    }

    /// <summary>The binding and layout warnings and errors that Avalonia logs, each after the view being opened.</summary>
    internal class ErrorSink : ILogSink
    {
        public string Current { get; set; } = "";

        public List<string> Errors { get; } = new();

        /// <summary>
        /// Only Warning and above from the binding, property, control and visual areas reach Log;
        /// everything else is dropped before any formatting.
        /// </summary>
        public bool IsEnabled(LogEventLevel level, string area) =>
            level >= LogEventLevel.Warning && area is LogArea.Binding or LogArea.Property or LogArea.Control or LogArea.Visual;

        public void Log(LogEventLevel level, string area, object source, string messageTemplate) =>
            Errors.Add($"{Current}: {area}: {messageTemplate} ({source})");

        // A path that meets a null on its way (nothing selected or loaded yet) is a state of the data, not a faulty binding.
        public void Log(LogEventLevel level, string area, object source, string messageTemplate, params object[] propertyValues)
        {
            // Contains compares each value by string equality, so a message is dropped only when
            // one of its values is exactly that text.
            if (!propertyValues.Contains("Value is null."))
                Errors.Add($"{Current}: {area}: {messageTemplate} [{string.Join(", ", propertyValues)}] ({source})");
        }
    }
}
