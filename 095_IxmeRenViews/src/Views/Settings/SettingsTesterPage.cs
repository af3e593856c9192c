/*
 * Builds the tester settings page's visual tree in code. The page is a two-row grid: the top row
 * holds a back button, a right-aligned toolbar, a tab list and a panel of tester lists and
 * buttons, and the bottom row holds a results list. PopulateLayout creates one XAML context rooted
 * at the page and passes it to every resource lookup and deferred template, then creates and binds
 * each control. Text comes from Localized bindings against LocalizationProvider.Localization, and
 * other values come from FromViewModel bindings resolved against the DataContext. The name scope
 * is attached and completed only after every control has been added.
 */
namespace IxmeRen.Views.Views.Settings
{
    using System;
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Controls.Presenters;
    using Avalonia.Controls.Primitives;
    using Avalonia.Data;
    using Avalonia.Data.Core;
    using Avalonia.Input;
    using Avalonia.Layout;
    using Avalonia.Markup.Xaml;
    using Avalonia.Markup.Xaml.MarkupExtensions;
    using Avalonia.Markup.Xaml.MarkupExtensions.CompiledBindings;
    using Avalonia.Markup.Xaml.Templates;
    using Avalonia.Markup.Xaml.XamlIl.Runtime;
    using Avalonia.Media;
    using Avalonia.Media.Immutable;
    using Avalonia.Styling;
    using IxmeRen.Abstractions.Localization;
    using IxmeRen.ViewModels.Helper.Match;
    using IxmeRen.Views.Controls;

    public partial class SettingsTesterPage : UserControl
    {
        /// <summary>
        /// Fills the given page in place; the context built here is handed to Deferred, so item and
        /// panel templates created later resolve against the same page root and base URI.
        /// </summary>
        internal static void PopulateLayout(IServiceProvider serviceProvider, SettingsTesterPage page)
        {
            var context = new CompiledAvaloniaXaml.XamlIlContext.Context<SettingsTesterPage>(serviceProvider, new object[] { CompiledAvaloniaXaml.dd.rb.Singleton }, "avares://IxmeRen/Views/Settings/SettingsTesterPage.axaml");
            // The page is set as both root and intermediate root before any style or control is
            // created, because every later call receives this context.
            context.RootObject = page;
            context.IntermediateRoot = page;

            page.Styles.Add((IStyle)CompiledAvaloniaXaml.dd.ile(XamlIlRuntimeHelpers.CreateRootServiceProviderV3(context)));

            var grid = new Grid();
            page.Content = grid;
            // Row 0 is fixed at 40 pixels and row 1 takes all remaining height; no column
            // definitions are added.
            grid.RowDefinitions = new RowDefinitions
            {
                new RowDefinition(new GridLength(40d, GridUnitType.Pixel)),
                new RowDefinition(new GridLength(1d, GridUnitType.Star))
            };

            // With no row or column set, this button sits in row 0, column 0. Its command is read
            // from the object found under the "Navigation" resource key rather than from the
            // DataContext.
            var backButton = new Button();
            grid.Children.Add(backButton);
            backButton.Classes.Add("Back");
            backButton.Bind(Button.CommandProperty, new Binding("MainPage.NavigateBack")
            {
                Source = new StaticResourceExtension("Navigation").ProvideValue(context)
            });

            var toolbar = new StackPanel();
            grid.Children.Add(toolbar);
            Grid.SetColumn(toolbar, 1);
            toolbar.HorizontalAlignment = HorizontalAlignment.Right;
            toolbar.Orientation = Orientation.Horizontal;

            // The IsChecked path set below (hke) also drives IsVisible of both tester lists and
            // all three tester buttons (see CreateTesterList and CreateTesterButton), so this
            // checkbox shows or hides the whole tester panel.
            var testModeTip = new ControlWithTipControl();
            toolbar.Children.Add(testModeTip);
            testModeTip.Bind(ControlWithTipControl.TextProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hjz()));
            testModeTip.Margin = new Thickness(0d, 0d, 5d, 2d);
            var testModeCheckBox = new CheckBox();
            testModeTip.Content = testModeCheckBox;
            testModeCheckBox.Bind(ToggleButton.IsCheckedProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hke(), BindingMode.TwoWay));
            testModeCheckBox.FontSize = 16d;
            testModeCheckBox.Bind(ContentControl.ContentProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hkg()));

            var actionTip = new ControlWithTipControl();
            toolbar.Children.Add(actionTip);
            actionTip.Bind(ControlWithTipControl.TextProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hki()));
            actionTip.Margin = new Thickness(5d, 0d, 5d, 0d);
            actionTip.VerticalAlignment = VerticalAlignment.Center;
            actionTip.HorizontalAlignment = HorizontalAlignment.Right;
            var actionButton = new Button();
            actionTip.Content = actionButton;
            actionButton.Padding = new Thickness(10d, 0d, 10d, 0d);
            actionButton.Bind(ContentControl.ContentProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hkk()));
            actionButton.Bind(Button.CommandProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hkn()));
            actionButton.Height = 33d;
            actionButton.Width = 100d;
            actionButton.FontSize = 16d;
            actionButton.HorizontalContentAlignment = HorizontalAlignment.Center;
            actionButton.VerticalContentAlignment = VerticalAlignment.Center;
            actionButton.Cursor = new Cursor(StandardCursorType.Hand);
            // The font family is resolved relative to the page's base URI, which is taken from the
            // context.
            actionButton.FontFamily = new FontFamily(((IUriContext)context).BaseUri, "Cera Pro");
            actionButton.CornerRadius = new CornerRadius(6d, 6d, 6d, 6d);
            actionButton.Background = new ImmutableSolidColorBrush(4291648604u);

            var secondOptionTip = new ControlWithTipControl();
            toolbar.Children.Add(secondOptionTip);
            secondOptionTip.Bind(ControlWithTipControl.TextProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hkp()));
            secondOptionTip.Margin = new Thickness(0d, 0d, 5d, 2d);
            var secondOptionCheckBox = new CheckBox();
            secondOptionTip.Content = secondOptionCheckBox;
            secondOptionCheckBox.Bind(ToggleButton.IsCheckedProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hks(), BindingMode.TwoWay));
            secondOptionCheckBox.FontSize = 16d;
            secondOptionCheckBox.Bind(ContentControl.ContentProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hku()));

            var templateButton = new Button();
            toolbar.Children.Add(templateButton);
            templateButton.Classes.Add("Template");
            templateButton.VerticalAlignment = VerticalAlignment.Center;
            templateButton.HorizontalAlignment = HorizontalAlignment.Right;
            templateButton.Bind(ContentControl.ContentProperty, Localized(CompiledAvaloniaXaml.XamlIlHelpers.hkw()));
            templateButton.Bind(Button.CommandProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hkz()));

            // ItemsSource and SelectedItem are both bound two-way, so a selection made here is
            // written back to the view model.
            var tabList = new ListBox();
            grid.Children.Add(tabList);
            tabList.Background = Transparent();
            tabList.BorderThickness = new Thickness(0d);
            Grid.SetRow(tabList, 0);
            tabList.HorizontalAlignment = HorizontalAlignment.Left;
            tabList.Margin = new Thickness(40d, 0d, 0d, 0d);
            ScrollViewer.SetVerticalScrollBarVisibility(tabList, ScrollBarVisibility.Hidden);
            ScrollViewer.SetHorizontalScrollBarVisibility(tabList, ScrollBarVisibility.Hidden);
            tabList.Bind(ItemsControl.ItemsSourceProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hlc(), BindingMode.TwoWay));
            tabList.Bind(SelectingItemsControl.SelectedItemProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hlf(), BindingMode.TwoWay));
            // Every tab item gets 1 pixel of padding and a hand cursor.
            tabList.Styles.Add(new Style(x => x.OfType<ListBoxItem>())
            {
                Setters =
                {
                    new Setter(TemplatedControl.PaddingProperty, new Thickness(1d)),
                    new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand))
                }
            });
            // These styles clear the content presenter background for hover, selection and both
            // together, so no state paints a highlight behind a tab.
            tabList.Styles.Add(TransparentPresenter(x => x.Class(":pointerover")));
            var selectedTabStyle = TransparentPresenter(x => x.Class(":selected"));
            // A selected tab swaps its ContentTemplate to the one built by XamlClosure_1626, so it
            // renders differently from the ItemTemplate set below. The swap applies only to items
            // of type MatchTab.
            selectedTabStyle.Setters.Add(new Setter(ContentPresenter.ContentTemplateProperty, new DataTemplate
            {
                DataType = typeof(MatchTab),
                Content = Deferred(XamlClosure_1626.Build, context)
            }));
            tabList.Styles.Add(selectedTabStyle);
            tabList.Styles.Add(TransparentPresenter(x => x.Class(":selected").Class(":pointerover")));
            tabList.ItemTemplate = new DataTemplate { Content = Deferred(XamlClosure_1627.Build, context) };
            tabList.ItemsPanel = new ItemsPanelTemplate { Content = Deferred(XamlClosure_1628.Build, context) };

            // This panel shares row 0 with the tab list and overlaps it. The 40-pixel row minus
            // the 40 top margin plus the 120 negative bottom margin leaves 40 - 40 + 120 = 120
            // pixels of height, reaching into the area of row 1.
            var testerPanel = new StackPanel();
            grid.Children.Add(testerPanel);
            Grid.SetRow(testerPanel, 0);
            testerPanel.Margin = new Thickness(40d, 40d, 0d, -120d);

            // The two tester lists differ only in their items path and in the templates used for
            // their items and panel.
            var firstTestList = CreateTesterList(context, CompiledAvaloniaXaml.XamlIlHelpers.hli(), XamlClosure_1629.Build, XamlClosure_1630.Build);
            testerPanel.Children.Add(firstTestList);

            var secondTestList = CreateTesterList(context, CompiledAvaloniaXaml.XamlIlHelpers.hll(), XamlClosure_1631.Build, XamlClosure_1632.Build);
            testerPanel.Children.Add(secondTestList);

            // Three buttons are laid out in one horizontal row, each taking a command path and a
            // text path.
            var testerButtons = new StackPanel();
            testerPanel.Children.Add(testerButtons);
            testerButtons.Orientation = Orientation.Horizontal;
            testerButtons.Children.Add(CreateTesterButton(CompiledAvaloniaXaml.XamlIlHelpers.hlo(), CompiledAvaloniaXaml.XamlIlHelpers.hlq()));
            testerButtons.Children.Add(CreateTesterButton(CompiledAvaloniaXaml.XamlIlHelpers.hlt(), CompiledAvaloniaXaml.XamlIlHelpers.hlv()));
            testerButtons.Children.Add(CreateTesterButton(CompiledAvaloniaXaml.XamlIlHelpers.hly(), CompiledAvaloniaXaml.XamlIlHelpers.hma()));

            // The results list fills row 1. Its margin comes from the view model and is bound with
            // the default mode.
            var resultList = new ListBox();
            grid.Children.Add(resultList);
            resultList.Bind(Layoutable.MarginProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hmd()));
            Grid.SetRow(resultList, 1);
            resultList.Background = new ImmutableSolidColorBrush(493908080u);
            resultList.BorderBrush = new ImmutableSolidColorBrush(1567649904u);
            resultList.BorderThickness = new Thickness(0d, 0d, 2d, 0d);
            resultList.Bind(ItemsControl.ItemsSourceProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hmg()));
            resultList.Bind(SelectingItemsControl.SelectedItemProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hmj()));
            // The horizontal scrollbar is disabled, so item content is measured to the list's
            // width, while the vertical scrollbar stays visible.
            ScrollViewer.SetVerticalScrollBarVisibility(resultList, ScrollBarVisibility.Visible);
            ScrollViewer.SetHorizontalScrollBarVisibility(resultList, ScrollBarVisibility.Disabled);
            // Each result is separated from the next by a 2-pixel bottom border.
            resultList.Styles.Add(new Style(x => x.OfType<ListBoxItem>())
            {
                Setters =
                {
                    new Setter(TemplatedControl.BorderBrushProperty, new ImmutableSolidColorBrush(1567649904u)),
                    new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0d, 0d, 0d, 2d))
                }
            });
            resultList.Styles.Add(TransparentPresenter(x => x.Class(":pointerover")));
            resultList.Styles.Add(TransparentPresenter(x => x.Class(":selected")));
            resultList.ItemTemplate = new DataTemplate { Content = Deferred(XamlClosure_1633.Build, context) };

            // This runs after all controls exist; once Complete is called, the scope is closed to
            // further registration.
            NameScope.SetNameScope(page, context.AvaloniaNameScope);
            context.AvaloniaNameScope.Complete();
        }

        /// <summary>
        /// Builds a borderless, scrollbar-free list whose visibility is bound two-way to the same
        /// hke path as the test-mode checkbox. Its items are bound two-way to the given path. There
        /// is no SelectedItem binding, and only the combined selected and hovered state is made
        /// transparent.
        /// </summary>
        private static ListBox CreateTesterList(IServiceProvider context, IPropertyInfo items, Func<IServiceProvider, object> buildItem, Func<IServiceProvider, object> buildPanel)
        {
            var list = new ListBox();
            list.Background = Transparent();
            list.BorderThickness = new Thickness(0d);
            list.Bind(Visual.IsVisibleProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hke(), BindingMode.TwoWay));
            ScrollViewer.SetVerticalScrollBarVisibility(list, ScrollBarVisibility.Hidden);
            ScrollViewer.SetHorizontalScrollBarVisibility(list, ScrollBarVisibility.Hidden);
            list.Bind(ItemsControl.ItemsSourceProperty, FromViewModel(items, BindingMode.TwoWay));
            list.Styles.Add(TransparentPresenter(x => x.Class(":selected").Class(":pointerover")));
            list.ItemTemplate = new DataTemplate { Content = Deferred(buildItem, context) };
            list.ItemsPanel = new ItemsPanelTemplate { Content = Deferred(buildPanel, context) };
            return list;
        }

        /// <summary>
        /// Each button has a fixed width of 200 and horizontal margins of 10, so the three buttons
        /// take 3 × (200 + 10 + 10) = 660 pixels. Visibility follows the hke path, just as the
        /// tester lists do.
        /// </summary>
        private static Button CreateTesterButton(IPropertyInfo command, IPropertyInfo text)
        {
            var button = new Button();
            button.Width = 200d;
            button.Margin = new Thickness(10d, 0d, 10d, 0d);
            button.Bind(Visual.IsVisibleProperty, FromViewModel(CompiledAvaloniaXaml.XamlIlHelpers.hke(), BindingMode.TwoWay));
            button.Bind(Button.CommandProperty, FromViewModel(command));
            button.Bind(ContentControl.ContentProperty, Localized(text));
            button.Classes.Add("Template");
            return button;
        }

        /// <summary>
        /// Builds a style that starts at ListBoxItem, applies the given state classes, then reaches
        /// into the item's template to its ContentPresenter. For example, x =&gt;
        /// x.Class(":selected").Class(":pointerover") yields ListBoxItem:selected:pointerover
        /// /template/ ContentPresenter with a Transparent() background.
        /// </summary>
        private static Style TransparentPresenter(Func<Selector, Selector> itemState)
        {
            return new Style(x => itemState(x.OfType<ListBoxItem>()).Template().OfType<ContentPresenter>())
            {
                Setters =
                {
                    new Setter(ContentPresenter.BackgroundProperty, Transparent())
                }
            };
        }

        /// <summary>
        /// Each call returns a new brush instance.
        /// </summary>
        private static IBrush Transparent()
        {
            return new ImmutableSolidColorBrush(16777215u);
        }

        /// <summary>
        /// Wraps a build function so template content is created each time the template is
        /// instantiated, receiving the page's context rather than being built once here.
        /// </summary>
        private static object Deferred(Func<IServiceProvider, object> build, IServiceProvider context)
        {
            return XamlIlRuntimeHelpers.DeferredTransformationFactoryV2<Control>(build, context);
        }

        /// <summary>
        /// The path starts at LocalizationProvider.Localization, reads the dqk property and then
        /// the given text property. Both steps use property-changed accessors, so bound text
        /// updates when either property raises a change.
        /// </summary>
        private static CompiledBindingExtension Localized(IPropertyInfo text)
        {
            return new CompiledBindingExtension(new CompiledBindingPathBuilder()
                .Property(CompiledAvaloniaXaml.XamlIlHelpers.dqk(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Property(text, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Build())
            {
                Source = LocalizationProvider.Localization
            };
        }

        /// <summary>
        /// No Source is set, so the path resolves against the control's DataContext: first the hkb
        /// property, then the given one. The mode stays at Default unless the caller passes one, as
        /// the two-way checkbox and list bindings do.
        /// </summary>
        private static CompiledBindingExtension FromViewModel(IPropertyInfo property, BindingMode mode = BindingMode.Default)
        {
            return new CompiledBindingExtension(new CompiledBindingPathBuilder()
                .Property(CompiledAvaloniaXaml.XamlIlHelpers.hkb(), PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Property(property, PropertyInfoAccessorFactory.CreateInpcPropertyAccessor)
                .Build())
            {
                Mode = mode
            };
        }
    }
}
