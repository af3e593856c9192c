/*
 * Builds the visual tree for one entry of the settings tester list in code rather than markup: a
 * run button spanning both rows, a header row with name, description, status and duration, and a
 * nested list of results. BuildTestItem assembles the outer grid and hands BuildResultItem to the
 * nested list as its item template, so result rows are built per item. Both builders use
 * CreateColumnText for bound, trimmed text cells. Bindings resolve against the entry's
 * DataContext, except the run command, which is looked up on an ancestor ListBox.
 */
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.Settings;

public partial class SettingsTesterPage : UserControl
{
    /// <summary>
    /// Each call builds a fresh tree and keeps no state, so it can serve as a factory that is
    /// called once per list entry.
    /// </summary>
    private static Control BuildTestItem()
    {
        // Two equal-height rows; column 0 (55 units) holds the button, column 1 is a 5-unit gap,
        // and column 2 takes the rest.
        var root = new Grid
        {
            RowDefinitions = new RowDefinitions("*,*"),
            ColumnDefinitions = new ColumnDefinitions("55,5,*")
        };

        var runButton = new Button
        {
            VerticalAlignment = VerticalAlignment.Stretch,
            HorizontalAlignment = HorizontalAlignment.Stretch
        };
        runButton.Bind(ContentControl.ContentProperty, new Binding("Tester.Run") { Source = LocalizationProvider.Localization });
        // Resource observables keep the font size and background following the resource if it
        // changes, unlike a one-time lookup.
        runButton.Bind(TemplatedControl.FontSizeProperty, runButton.GetResourceObservable("FontSizeLarge"));
        Grid.SetRowSpan(runButton, 2);
        runButton.Bind(TemplatedControl.BackgroundProperty, runButton.GetResourceObservable("ButtonMainColor"));
        // The entry's DataContext is the test item, so the command is read from the DataContext of
        // the enclosing ListBox instead.
        runButton.Bind(Button.CommandProperty, new Binding("DataContext.Tester.RunTestCommand")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(ListBox) }
        });
        // A binding with no path yields the DataContext itself, so the command receives the test
        // item it belongs to.
        runButton.Bind(Button.CommandParameterProperty, new Binding { Mode = BindingMode.TwoWay });
        root.Children.Add(runButton);

        var header = new Grid
        {
            Margin = new Thickness(130, 5, 8, 2.5),
            ColumnDefinitions = new ColumnDefinitions("40*,30*,25*,50")
        };
        Grid.SetColumn(header, 2);

        var nameTip = new ControlWithTipControl { Margin = new Thickness(13, 0, 0, 0) };
        nameTip.Bind(ControlWithTipControl.TextProperty, new Binding("Info.Name"));
        Grid.SetColumn(nameTip, 0);
        nameTip.Content = CreateColumnText("Info.Name", default);
        header.Children.Add(nameTip);

        var descriptionTip = new ControlWithTipControl();
        descriptionTip.Bind(ControlWithTipControl.TextProperty, new Binding("Info.Description"));
        Grid.SetColumn(descriptionTip, 1);
        descriptionTip.Content = CreateColumnText("Info.Description", new Thickness(14, 0, 0, 0));
        header.Children.Add(descriptionTip);

        var statusTip = new ControlWithTipControl();
        statusTip.Bind(ControlWithTipControl.TextProperty, new Binding("Info.Status"));
        Grid.SetColumn(statusTip, 2);
        statusTip.Content = CreateColumnText("Info.Status", new Thickness(15, 0, 0, 0));
        header.Children.Add(statusTip);

        var durationText = CreateColumnText("Info.Duration", new Thickness(5, 0, 0, 0));
        Grid.SetColumn(durationText, 3);
        header.Children.Add(durationText);

        root.Children.Add(header);

        var resultsHost = new Grid { Margin = new Thickness(0, 2.5, 0, 5) };
        Grid.SetColumn(resultsHost, 2);
        Grid.SetRow(resultsHost, 1);

        // Colours are ARGB: 0x1D707070 is grey at alpha 0x1D (29 of 255), and the border uses
        // alpha 0x5D.
        var results = new ListBox
        {
            Background = new ImmutableSolidColorBrush(0x1D707070u),
            BorderBrush = new ImmutableSolidColorBrush(0x5D707070u),
            Cursor = new Cursor(StandardCursorType.Hand),
            BorderThickness = new Thickness(0, 0, 2, 0)
        };
        results.Bind(ItemsControl.ItemsSourceProperty, new Binding("Results") { Mode = BindingMode.TwoWay });
        // With both scrollbars disabled, the nested list never scrolls by itself.
        ScrollViewer.SetVerticalScrollBarVisibility(results, ScrollBarVisibility.Disabled);
        ScrollViewer.SetHorizontalScrollBarVisibility(results, ScrollBarVisibility.Disabled);

        results.Styles.Add(new Style(x => x.OfType<ListBoxItem>())
        {
            Setters =
            {
                new Setter(TemplatedControl.BorderBrushProperty, new ImmutableSolidColorBrush(0x5D707070u)),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0, 0, 0, 2))
            }
        });
        // Pointer-over and selected states set the template's ContentPresenter background to
        // 0x00FFFFFF, which has alpha zero, so result rows are not tinted.
        results.Styles.Add(new Style(x => x.OfType<ListBoxItem>().Class(":pointerover").Template().OfType<ContentPresenter>())
        {
            Setters =
            {
                new Setter(ContentPresenter.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu))
            }
        });
        results.Styles.Add(new Style(x => x.OfType<ListBoxItem>().Class(":selected").Template().OfType<ContentPresenter>())
        {
            Setters =
            {
                new Setter(ContentPresenter.BackgroundProperty, new ImmutableSolidColorBrush(0x00FFFFFFu))
            }
        });

        // Both arguments are ignored; each row binds through its own DataContext, which is the
        // result item.
        results.ItemTemplate = new FuncDataTemplate<object>((_, _) => BuildResultItem());

        resultsHost.Children.Add(results);
        root.Children.Add(resultsHost);

        return root;
    }

    /// <summary>
    /// A result row as the page's own row shows a SettingsTestResult: the caption in 130 units, then the user's, the
    /// server's and the data's values and the status in the header's columns, each in its colour.
    /// </summary>
    private static Control BuildResultItem()
    {
        var row = new Grid { Height = 30, ColumnDefinitions = new ColumnDefinitions("130,*") };
        var caption = new ControlWithTipControl
        {
            Margin = new Thickness(0, 0, 2, 0),
            VerticalAlignment = VerticalAlignment.Center,
            Content = CreateColumnText("Caption", default)
        };
        caption.Bind(ControlWithTipControl.TextProperty, new Binding("Caption"));
        row.Children.Add(caption);

        var values = new Grid { ColumnDefinitions = new ColumnDefinitions("40*,30*,25*,50") };
        Grid.SetColumn(values, 1);
        // Each pair gives a text path and a foreground path, so every value's colour comes from
        // the result item rather than a resource.
        var columns = new[] { ("UserName", "UserNameColor"), ("ServerName", "ServerColor"), ("Data", "DataColor"), ("Status", "MainColor") };
        for (var index = 0; index < columns.Length; index++)
        {
            // The first value cell gets 5 units of left padding and the others 10, so, for
            // example, ServerName starts 10 units into its column.
            var text = CreateColumnText(columns[index].Item1, new Thickness(index == 0 ? 5 : 10, 0, 0, 0));
            text.Bind(TextBlock.ForegroundProperty, new Binding(columns[index].Item2));
            Grid.SetColumn(text, index);
            values.Children.Add(text);
        }

        row.Children.Add(values);
        return row;
    }

    /// <summary>
    /// Passing default for padding gives a zero Thickness; the text trims with an ellipsis when it
    /// is too long.
    /// </summary>
    private static TextBlock CreateColumnText(string path, Thickness padding)
    {
        var text = new TextBlock
        {
            Padding = padding,
            FontSize = 15,
            TextTrimming = TextTrimming.CharacterEllipsis
        };
        // The class lets any style matching ParameterOfTrack apply to every cell built here.
        text.Classes.Add("ParameterOfTrack");
        text.Bind(TextBlock.TextProperty, new Binding(path));
        return text;
    }
}
