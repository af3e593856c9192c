/*
 * Builds the match track page's whole visual tree in code: a six-row grid holding a back button
 * and title, a row of column headers, two track rows, a confirm and delete row, and a scrolling
 * item list. Populate creates each control, adds it to its parent and then sets layout, resources
 * and bindings, leaning on the private helpers below for repeated cell shapes and binding paths.
 * Data bindings start their paths at gvk and gxa on the data context, while localized text binds
 * against LocalizationProvider.Localization instead. All construction sits between BeginInit and
 * EndInit on the page, and a name scope is attached only after that.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Data.Core;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Markup.Xaml.XamlIl.Runtime;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Avalonia.Xaml.Interactivity;
using CompiledAvaloniaXaml;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using System;
using System.ComponentModel;

namespace IxmeRen.Views.Views.Match
{
    public partial class MatchTrackPage : UserControl
    {
        private const string FontSizeLargeKey = "FontSizeLarge";
        private const string FontSizeNormalKey = "FontSizeNormal";
        /// <summary>
        /// Packed colour passed to the list background and to every ListBoxItem content presenter
        /// style below.
        /// </summary>
        private const uint TransparentWhite = 0x00FFFFFFu;
        /// <summary>
        /// Packed colour for the one-pixel rounded border drawn around each list item.
        /// </summary>
        private const uint ItemBorderColor = 0x5D707070u;

        /// <summary>
        /// Calling this twice on one page would add the styles a second time and replace Content
        /// with a new grid.
        /// </summary>
        internal static void Populate(IServiceProvider serviceProvider, MatchTrackPage page)
        {
            // One root provider is shared by the dd.ile and dd.imo calls and the deferred item
            // template.
            var rootServiceProvider = XamlIlRuntimeHelpers.CreateRootServiceProviderV3(serviceProvider);

            ((ISupportInitialize)page).BeginInit();
            // The result of dd.ile is cast to IStyle, so any other return type throws
            // InvalidCastException here.
            page.Styles.Add((IStyle)dd.ile(rootServiceProvider));

            var layout = new Grid();
            page.Content = layout;
            // Unlike SetStaticResource below, which reads a resource once, this keeps following
            // ContentBackgroundColor if the resource changes later.
            layout.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("ContentBackgroundColor"));
            // Rows: 0 back button and title, 1 column headers, 2 and 3 the two track rows, 4
            // confirm and delete, 5 the list taking all remaining height.
            layout.RowDefinitions = new RowDefinitions("40,50,40,40,50,*");
            // TextBlocks anywhere under the page grid, nested grids and list items included, get
            // ellipsis trimming unless set locally, so long values are cut instead of overflowing
            // their star columns.
            layout.Styles.Add(new Style(x => x.OfType<TextBlock>())
            {
                Setters = { new Setter(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis) }
            });

            // No row is set, so the back button stays in row 0 and overlaps the centred title.
            var backButton = new Button();
            layout.Children.Add(backButton);
            backButton.Classes.Add("Back");
            // Each target needs its own binding instance, so the confirm button calls
            // GoBackCommandBinding again for the same command.
            backButton.Bind(Button.CommandProperty, GoBackCommandBinding());

            var title = new TextBlock();
            layout.Children.Add(title);
            title.Classes.Add("Header");
            title.FontSize = 20;
            title.HorizontalAlignment = HorizontalAlignment.Center;
            title.VerticalAlignment = VerticalAlignment.Center;
            title.Bind(TextBlock.TextProperty, LocalizedBinding(XamlIlHelpers.gzj()));

            var columnHeaders = new Grid();
            layout.Children.Add(columnHeaders);
            Grid.SetRow(columnHeaders, 1);
            columnHeaders.VerticalAlignment = VerticalAlignment.Center;
            // The header grid lacks the 80-pixel label column and side margins of the track rows,
            // so the left margins passed below push each header toward its data column.
            columnHeaders.ColumnDefinitions = new ColumnDefinitions("40*,30*,25*,110");
            columnHeaders.Styles.Add(new Style(x => x.OfType<TextBlock>())
            {
                Setters =
                {
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Left),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top),
                    new Setter(TextBlock.FontSizeProperty, 16d)
                }
            });
            AddColumnHeader(columnHeaders, 0, new Thickness(100, 0, 0, 0), XamlIlHelpers.enp());
            AddColumnHeader(columnHeaders, 1, new Thickness(65, 0, 0, 0), XamlIlHelpers.ekh());
            AddColumnHeader(columnHeaders, 2, new Thickness(42.5, 0, 0, 0), XamlIlHelpers.ent());
            AddColumnHeader(columnHeaders, 3, new Thickness(0, 0, 0, 0), XamlIlHelpers.gtp());

            var firstTrackRow = new Grid();
            layout.Children.Add(firstTrackRow);
            Grid.SetRow(firstTrackRow, 2);
            firstTrackRow.Margin = new Thickness(10, 0, 10, 0);
            // Same star ratio as the headers plus a fixed label column; with 665 pixels of row
            // width, 80 and 110 leave 475, split 40:30:25 into 200, 150 and 125.
            firstTrackRow.ColumnDefinitions = new ColumnDefinitions("80,40*,30*,25*,110");

            var firstLabel = new TextBlock();
            firstTrackRow.Children.Add(firstLabel);
            firstLabel.Margin = new Thickness(10, 0, 0, 0);
            // Applied after the element joins the tree, so the lookup can see resources of its
            // ancestors.
            SetStaticResource(firstLabel, TextBlock.FontSizeProperty, FontSizeLargeKey);
            Grid.SetColumn(firstLabel, 0);
            firstLabel.FontWeight = FontWeight.Bold;
            firstLabel.Bind(TextBlock.TextProperty, LocalizedBinding(XamlIlHelpers.gzl()));

            var firstNameGrid = new Grid();
            firstTrackRow.Children.Add(firstNameGrid);
            firstNameGrid.Margin = new Thickness(10, 0, 0, 0);
            Grid.SetColumn(firstNameGrid, 1);
            // The Auto column is measured first for the extra text, and the star column gets what
            // remains, so the main value is the one that trims.
            firstNameGrid.ColumnDefinitions = new ColumnDefinitions("*,Auto");

            // The gsh segment picks the first track for every cell in this row; the second row
            // swaps in gsk.
            AddTipCell(firstNameGrid, 0, XamlIlHelpers.gsh(), XamlIlHelpers.dwb(), out var firstCell1);
            SetStaticResource(firstCell1, TextBlock.FontSizeProperty, FontSizeLargeKey);

            AddTipCell(firstNameGrid, 1, XamlIlHelpers.gsh(), XamlIlHelpers.gtb(), out var firstCell1Extra);
            SetStaticResource(firstCell1Extra, TextBlock.FontSizeProperty, FontSizeNormalKey);

            AddTipCell(firstTrackRow, 2, XamlIlHelpers.gsh(), XamlIlHelpers.eor(), out var firstCell2);
            firstCell2.Padding = new Thickness(15, 0, 0, 0);
            SetStaticResource(firstCell2, TextBlock.FontSizeProperty, FontSizeLargeKey);

            AddTipCell(firstTrackRow, 3, XamlIlHelpers.gsh(), XamlIlHelpers.eou(), out var firstCell3);
            firstCell3.Padding = new Thickness(25, 0, 0, 0);
            SetStaticResource(firstCell3, TextBlock.FontSizeProperty, FontSizeLargeKey);

            // The last column is a plain TextBlock with no tip wrapper.
            var firstCell4 = new TextBlock();
            firstTrackRow.Children.Add(firstCell4);
            Grid.SetColumn(firstCell4, 4);
            SetStaticResource(firstCell4, TextBlock.FontSizeProperty, FontSizeLargeKey);
            firstCell4.Padding = new Thickness(15, 0, 0, 0);
            firstCell4.Bind(TextBlock.TextProperty, TrackBinding(XamlIlHelpers.gsh(), XamlIlHelpers.epg()));

            var secondTrackRow = new Grid();
            layout.Children.Add(secondTrackRow);
            Grid.SetRow(secondTrackRow, 3);
            secondTrackRow.Margin = new Thickness(10, 0, 10, 0);
            secondTrackRow.ColumnDefinitions = new ColumnDefinitions("80,40*,30*,25*,110");
            // The style from dd.imo is cast like dd.ile above and applies only inside this row.
            secondTrackRow.Styles.Add((IStyle)dd.imo(rootServiceProvider));

            var secondLabel = new TextBlock();
            secondTrackRow.Children.Add(secondLabel);
            secondLabel.Margin = new Thickness(3, 0, 0, 0);
            SetStaticResource(secondLabel, TextBlock.FontSizeProperty, FontSizeLargeKey);
            Grid.SetColumn(secondLabel, 0);
            secondLabel.FontWeight = FontWeight.Bold;
            secondLabel.Bind(TextBlock.TextProperty, LocalizedBinding(XamlIlHelpers.gzn()));

            var secondNameGrid = new Grid();
            secondTrackRow.Children.Add(secondNameGrid);
            secondNameGrid.Margin = new Thickness(10, 0, 0, 0);
            Grid.SetColumn(secondNameGrid, 1);
            secondNameGrid.ColumnDefinitions = new ColumnDefinitions("*,Auto");

            // Unlike the first row, each cell here also gets an AddClassBehavior whose class comes
            // from the view model.
            AddTipCell(secondNameGrid, 0, XamlIlHelpers.gsk(), XamlIlHelpers.dwb(), out var secondCell1);
            SetStaticResource(secondCell1, TextBlock.FontSizeProperty, FontSizeLargeKey);
            AttachClassBehavior(secondCell1, XamlIlHelpers.gte());

            AddTipCell(secondNameGrid, 1, XamlIlHelpers.gsk(), XamlIlHelpers.gtb(), out var secondCell1Extra);
            SetStaticResource(secondCell1Extra, TextBlock.FontSizeProperty, FontSizeNormalKey);

            AddTipCell(secondTrackRow, 2, XamlIlHelpers.gsk(), XamlIlHelpers.eor(), out var secondCell2);
            secondCell2.Padding = new Thickness(15, 0, 0, 0);
            SetStaticResource(secondCell2, TextBlock.FontSizeProperty, FontSizeLargeKey);
            AttachClassBehavior(secondCell2, XamlIlHelpers.gsq());

            var secondCell3Tip = AddTipCell(secondTrackRow, 3, XamlIlHelpers.gsk(), XamlIlHelpers.eou(), out var secondCell3);
            // Here the font size key goes on the returned tip wrapper through
            // TemplatedControl.FontSizeProperty rather than on the inner text block.
            SetStaticResource(secondCell3Tip, TemplatedControl.FontSizeProperty, FontSizeLargeKey);
            secondCell3.Padding = new Thickness(25, 0, 0, 0);
            AttachClassBehavior(secondCell3, XamlIlHelpers.gsn());

            var secondCell4 = new TextBlock();
            secondTrackRow.Children.Add(secondCell4);
            Grid.SetColumn(secondCell4, 4);
            SetStaticResource(secondCell4, TextBlock.FontSizeProperty, FontSizeLargeKey);
            secondCell4.Padding = new Thickness(15, 0, 0, 0);
            secondCell4.Bind(TextBlock.TextProperty, TrackBinding(XamlIlHelpers.gsk(), XamlIlHelpers.epg()));
            AttachClassBehavior(secondCell4, XamlIlHelpers.gst());

            // Shares row 4 with the delete tip: this button is centred, the tip is right-aligned
            // with a 20-pixel margin.
            var confirmButton = new Button();
            layout.Children.Add(confirmButton);
            confirmButton.Classes.Add("MatchConfirm");
            Grid.SetRow(confirmButton, 4);
            confirmButton.Margin = new Thickness(7.5, 0, 7.5, 0);
            confirmButton.VerticalAlignment = VerticalAlignment.Center;
            confirmButton.HorizontalAlignment = HorizontalAlignment.Center;
            // Runs the same GoBack command as the back button.
            confirmButton.Bind(Button.CommandProperty, GoBackCommandBinding());

            var deleteTip = new ControlWithTipControl();
            layout.Children.Add(deleteTip);
            // The wrapper's own text is localized from gxy, while its content is the delete
            // button.
            deleteTip.Bind(ControlWithTipControl.TextProperty, LocalizedBinding(XamlIlHelpers.gxy()));
            Grid.SetRow(deleteTip, 4);
            deleteTip.Margin = new Thickness(20, 0, 20, 0);
            deleteTip.HorizontalAlignment = HorizontalAlignment.Right;
            deleteTip.VerticalAlignment = VerticalAlignment.Center;

            var deleteButton = new Button();
            deleteTip.Content = deleteButton;
            deleteButton.Classes.Add("Delete");
            // The delete command is read from the path gvk, gxa, gyb.
            deleteButton.Bind(Button.CommandProperty, PathBinding(XamlIlHelpers.gvk(), XamlIlHelpers.gxa(), XamlIlHelpers.gyb()));

            var itemsGrid = new Grid();
            layout.Children.Add(itemsGrid);
            Grid.SetRow(itemsGrid, 5);

            var itemsList = new ListBox();
            itemsGrid.Children.Add(itemsList);
            itemsList.Background = new ImmutableSolidColorBrush(TransparentWhite);
            itemsList.BorderThickness = new Thickness(0);
            itemsList.Cursor = new Cursor(StandardCursorType.Hand);
            // The items come from gvk, gxa, gse, gye, the same gvk, gxa, gse prefix used by the
            // track cells and class behaviours.
            itemsList.Bind(ItemsControl.ItemsSourceProperty,
                PathBinding(XamlIlHelpers.gvk(), XamlIlHelpers.gxa(), XamlIlHelpers.gse(), XamlIlHelpers.gye()));
            // Disabling horizontal scrolling measures items at the viewport width, so the trimming
            // style cuts long text instead of widening items.
            ScrollViewer.SetVerticalScrollBarVisibility(itemsList, ScrollBarVisibility.Visible);
            ScrollViewer.SetHorizontalScrollBarVisibility(itemsList, ScrollBarVisibility.Disabled);

            itemsList.Styles.Add(new Style(x => x.OfType<ListBoxItem>())
            {
                Setters =
                {
                    new Setter(TemplatedControl.BorderBrushProperty, new ImmutableSolidColorBrush(ItemBorderColor)),
                    new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(1)),
                    new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(10))
                }
            });
            // Covering the normal, :pointerover and :selected states gives the presenter the same
            // background in all three, so hover and selection show no fill of their own.
            itemsList.Styles.Add(TransparentPresenterStyle(x => x.OfType<ListBoxItem>().Template().OfType<ContentPresenter>()));
            itemsList.Styles.Add(TransparentPresenterStyle(x => x.OfType<ListBoxItem>().Class(":pointerover").Template().OfType<ContentPresenter>()));
            itemsList.Styles.Add(TransparentPresenterStyle(x => x.OfType<ListBoxItem>().Class(":selected").Template().OfType<ContentPresenter>()));

            // Each item's content is built lazily by XamlClosure_1550.Build with the shared root
            // provider.
            itemsList.ItemTemplate = new DataTemplate
            {
                Content = XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<Control>(XamlClosure_1550.Build, rootServiceProvider)
            };

            ((ISupportInitialize)page).EndInit();

            // Attached after EndInit; Populate registers no names into it before Complete.
            var nameScope = new NameScope();
            NameScope.SetNameScope(page, nameScope);
            nameScope.Complete();
        }

        /// <summary>
        /// Adds one localized header to a column, using the same Header class as the title.
        /// </summary>
        private static void AddColumnHeader(Grid grid, int column, Thickness margin, IPropertyInfo textKey)
        {
            var header = new TextBlock();
            grid.Children.Add(header);
            Grid.SetColumn(header, column);
            header.Margin = margin;
            header.Classes.Add("Header");
            header.Bind(TextBlock.TextProperty, LocalizedBinding(textKey));
        }

        /// <summary>
        /// Puts a ControlWithTipControl in the given column with a TextBlock as its content; both
        /// get separate TrackBinding instances for one path, so tip and visible text show the same
        /// value and update together. Returns the wrapper and hands back the text block for padding
        /// and font changes.
        /// </summary>
        private static ControlWithTipControl AddTipCell(Panel panel, int column, IPropertyInfo track, IPropertyInfo field, out TextBlock text)
        {
            var tip = new ControlWithTipControl();
            panel.Children.Add(tip);
            tip.Bind(ControlWithTipControl.TextProperty, TrackBinding(track, field));
            // Grid.SetColumn only has effect when panel is a Grid, which holds for every caller
            // here.
            Grid.SetColumn(tip, column);

            text = new TextBlock();
            tip.Content = text;
            text.Bind(TextBlock.TextProperty, TrackBinding(track, field));
            return tip;
        }

        /// <summary>
        /// Binds the behaviour's class to gvk, gxa, gse, then classProperty, so the view model
        /// chooses which class the text block carries.
        /// </summary>
        private static void AttachClassBehavior(TextBlock target, IPropertyInfo classProperty)
        {
            var behavior = new AddClassBehavior();
            behavior.Bind(AddClassBehavior.ClassProperty,
                PathBinding(XamlIlHelpers.gvk(), XamlIlHelpers.gxa(), XamlIlHelpers.gse(), classProperty));
            behavior.IsEnabled = true;
            Interaction.GetBehaviors(target).Add(behavior);
        }

        /// <summary>
        /// Builds a style that paints the matched content presenter with TransparentWhite.
        /// </summary>
        private static Style TransparentPresenterStyle(Func<Selector?, Selector> selector)
        {
            return new Style(selector)
            {
                Setters = { new Setter(ContentPresenter.BackgroundProperty, new ImmutableSolidColorBrush(TransparentWhite)) }
            };
        }

        /// <summary>
        /// Reads a resource once, at call time, and never follows later changes to it.
        /// </summary>
        private static void SetStaticResource(StyledElement target, AvaloniaProperty property, string key)
        {
            // On a miss on the element, value is null and the application resources are tried; if
            // both miss or Application.Current is null, value stays null and nothing is assigned,
            // so the property keeps its default or inherited value.
            if (!target.TryFindResource(key, out var value))
                Application.Current?.TryFindResource(key, out value);

            // A resource that is itself a binding is bound rather than stored as a value.
            if (value is IBinding binding)
                target.Bind(property, binding);
            else if (value != null && value != AvaloniaProperty.UnsetValue)
                target.SetValue(property, value);
        }

        /// <summary>
        /// Appends segments in order with INotifyPropertyChanged accessors; PathBinding(gvk, gxa,
        /// gyb) reads gvk from the data context, gxa from that, then gyb, and re-evaluates when any
        /// link raises PropertyChanged.
        /// </summary>
        private static CompiledBindingExtension PathBinding(params IPropertyInfo[] path)
        {
            var builder = new CompiledBindingPathBuilder();
            foreach (var property in path)
                builder = builder.Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor);
            return new CompiledBindingExtension(builder.Build());
        }

        /// <summary>
        /// Five-segment path: track chooses the row's object (gsh or gsk) and field the value shown
        /// in a column.
        /// </summary>
        private static CompiledBindingExtension TrackBinding(IPropertyInfo track, IPropertyInfo field)
        {
            return PathBinding(XamlIlHelpers.gvk(), XamlIlHelpers.gxa(), XamlIlHelpers.gse(), track, field);
        }

        /// <summary>
        /// Setting Source makes this binding read from LocalizationProvider.Localization instead of
        /// the data context, through dqk and then key.
        /// </summary>
        private static CompiledBindingExtension LocalizedBinding(IPropertyInfo key)
        {
            var binding = PathBinding(XamlIlHelpers.dqk(), key);
            binding.Source = LocalizationProvider.Localization;
            return binding;
        }

        /// <summary>
        /// Reads gvk from the data context, then binds to its GoBack command through
        /// XamlIlTrampolines.ihs.
        /// </summary>
        private static CompiledBindingExtension GoBackCommandBinding()
        {
            return new CompiledBindingExtension(new CompiledBindingPathBuilder()
                .Property(XamlIlHelpers.gvk(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Command("GoBack", XamlIlTrampolines.ihs, null, null)
                .Build());
        }
    }
}
