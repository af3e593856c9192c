/*
 * Builds, in code, the visual tree for one row of a track list. The row is a 30-pixel-high grid: a
 * fixed 80-wide first column holds a button showing the track name, and the rest holds a
 * title/artist block, two tip-wrapped text cells and a popularity cell. Every element is bound by
 * path to the row's data context, so the returned tree shows data only once a context is set. Font
 * sizes follow theme resources, and style classes come from bound behaviors attached through
 * Interaction.
 */
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using Avalonia;
using Avalonia.Data;
using System;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.Match;

public partial class MatchTrackPage : UserControl
{
    private static class TrackRowTemplate
    {
        /// <summary>
        /// Never reads serviceProvider. Each call builds a fresh, unshared tree, so it can be
        /// called once per row.
        /// </summary>
        public static object Build(IServiceProvider serviceProvider)
        {
            var root = new Grid
            {
                Height = 30d,
                ColumnDefinitions = new ColumnDefinitions("80,*")
            };

            var matchButton = new Button();
            root.Children.Add(matchButton);
            matchButton.Bind(ContentControl.ContentProperty, new Binding("TrackName"));
            SetFontSizeResource(matchButton, TemplatedControl.FontSizeProperty, "FontSizeLarge");
            Grid.SetRowSpan(matchButton, 2);
            matchButton.VerticalAlignment = VerticalAlignment.Stretch;
            matchButton.HorizontalAlignment = HorizontalAlignment.Stretch;
            matchButton.CornerRadius = new CornerRadius(4d, 4d, 4d, 4d);
            // The command resolves from the nearest ListBox ancestor's DataContext, not from the
            // row's own context. The row must therefore sit inside a ListBox whose context exposes
            // ParentVm.MatchesVm; otherwise the binding finds no source and the button has no
            // command.
            matchButton.Bind(Button.CommandProperty, new Binding("DataContext.ParentVm.MatchesVm.AddMatchCommand")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
                {
                    AncestorType = typeof(ListBox)
                }
            });
            // A Binding with no path targets the whole data context, so the command receives the
            // row item itself as its parameter.
            matchButton.Bind(Button.CommandParameterProperty, new Binding { Mode = BindingMode.OneWay });
            AttachClassBehavior(matchButton, "IsActiveColor");

            var detailsGrid = new Grid();
            root.Children.Add(detailsGrid);
            Grid.SetColumn(detailsGrid, 1);
            // Three star columns share the width left after the fixed 80 column. For example, with
            // 600 px left, the stars 40/30/25 sum to 95, giving about 253, 189 and 158 px.
            detailsGrid.ColumnDefinitions = new ColumnDefinitions("40*,30*,25*,80");

            var trackGrid = new Grid();
            detailsGrid.Children.Add(trackGrid);
            trackGrid.Margin = new Thickness(15d, 0d, 0d, 0d);
            Grid.SetColumn(trackGrid, 0);
            // The title takes the star width, and the artist cell sizes to its own content.
            trackGrid.ColumnDefinitions = new ColumnDefinitions("*,Auto");

            // The tip is bound to the same path as the text inside it, so the tip repeats the
            // displayed value.
            var titleTip = CreateTipControl(trackGrid, "Name.DurationString", 0);
            var titleText = new TextBlock();
            titleTip.Content = titleText;
            SetFontSizeResource(titleText, TextBlock.FontSizeProperty, "FontSizeLarge");
            titleText.Bind(TextBlock.TextProperty, new Binding("Name.DurationString"));
            AttachClassBehavior(titleText, "YouTubeUriWeight");

            var parameterTip = CreateTipControl(trackGrid, "Name.ArtistName", 1);
            var parameterText = new TextBlock();
            parameterTip.Content = parameterText;
            parameterText.Classes.Add("ParameterOfTrack");
            SetFontSizeResource(parameterText, TextBlock.FontSizeProperty, "FontSizeNormal");
            parameterText.TextTrimming = TextTrimming.CharacterEllipsis;
            parameterText.Bind(TextBlock.TextProperty, new Binding("Name.ArtistName"));

            var youTubeTip = CreateTipControl(detailsGrid, "Name.YouTubeUriModel", 1);
            var youTubeText = new TextBlock();
            youTubeTip.Content = youTubeText;
            youTubeText.Padding = new Thickness(10d, 0d, 0d, 0d);
            SetFontSizeResource(youTubeText, TextBlock.FontSizeProperty, "FontSizeLarge");
            youTubeText.Bind(TextBlock.TextProperty, new Binding("Name.YouTubeUriModel"));
            AttachClassBehavior(youTubeText, "YouTubeUri");

            var geniusTip = CreateTipControl(detailsGrid, "Name.GeniusUriModel", 2);
            var geniusText = new TextBlock();
            geniusTip.Content = geniusText;
            geniusText.Padding = new Thickness(15d, 0d, 0d, 0d);
            SetFontSizeResource(geniusText, TextBlock.FontSizeProperty, "FontSizeLarge");
            geniusText.Bind(TextBlock.TextProperty, new Binding("Name.GeniusUriModel"));
            AttachClassBehavior(geniusText, "GeniusUri");

            // Unlike the other cells, popularity is added without a tip wrapper, so it sets its
            // own column and vertical centering here.
            var popularityText = new TextBlock();
            detailsGrid.Children.Add(popularityText);
            Grid.SetColumn(popularityText, 3);
            popularityText.Padding = new Thickness(5d, 0d, 0d, 0d);
            popularityText.VerticalAlignment = VerticalAlignment.Center;
            SetFontSizeResource(popularityText, TextBlock.FontSizeProperty, "FontSizeLarge");
            popularityText.Bind(TextBlock.TextProperty, new Binding("Name.Popularity"));
            AttachClassBehavior(popularityText, "Popularity");

            return root;
        }

        /// <summary>
        /// Adds the tip control to parent, binds its tip text to textPath and places it in the
        /// given column. It returns the control so the caller can supply the Content.
        /// </summary>
        private static ControlWithTipControl CreateTipControl(Panel parent, string textPath, int column)
        {
            var tipControl = new ControlWithTipControl();
            parent.Children.Add(tipControl);
            tipControl.Bind(ControlWithTipControl.TextProperty, new Binding(textPath));
            Grid.SetColumn(tipControl, column);
            tipControl.VerticalAlignment = VerticalAlignment.Center;
            return tipControl;
        }

        private static void SetFontSizeResource(Control control, AvaloniaProperty fontSizeProperty, string resourceKey)
        {
            // Binds to a resource observable rather than a fixed value, so the size follows the
            // resource lookup from the control's place in the tree and updates if the resource
            // changes.
            control.Bind(fontSizeProperty, control.GetResourceObservable(resourceKey));
        }

        /// <summary>
        /// The behavior's Class value comes from the row data at classPath. The behavior is
        /// switched on explicitly before it is added to the control's behavior collection.
        /// </summary>
        private static void AttachClassBehavior(Control control, string classPath)
        {
            var behavior = new AddClassBehavior();
            behavior.Bind(AddClassBehavior.ClassProperty, new Binding(classPath));
            behavior.IsEnabled = true;
            Interaction.GetBehaviors(control).Add(behavior);
        }
    }
}
