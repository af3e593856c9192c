/*
 * Builds the main window's whole visual tree in code: a root grid with a search-and-list sidebar,
 * a header with logo, license, update and menu controls, a host for page content, and a bottom bar
 * for transfer, progress, share and export. InitializeComponent creates one NameScope and passes
 * it to each builder, which registers the controls that have names; only after all builders have
 * run is the scope attached to the view and completed. Bindings without a Source resolve against
 * the view's DataContext. License, version, update-state styling and macOS class bindings go to
 * the "AuthenticationVm" application resource, looked up once and handed down. Every visible
 * string comes from Localized, which binds into LocalizationProvider.Localization.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.ReactiveUI;
using Avalonia.Styling;
using Avalonia.Xaml.Interactivity;
using IxmeRen.Abstractions.Behaviours;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Controls.DropDownButton.Controls;
using Splat;

namespace IxmeRen.Views.Views;

public partial class MainView : UserControl
{
    /// <summary>
    /// Builds the root layout, which has a 70 px header row, a flexible content row and a 45 px
    /// bottom row, split into a 115 px sidebar column and a flexible content column. Children are
    /// added in a fixed order: sidebar, header, content host, then bottom bar. The sidebar spans
    /// rows 1 and 2, so it shares row 2, column 0 with the bottom bar. Because the bottom bar is
    /// added later, it is drawn above the sidebar there. The F1 binding uses Source = this with a
    /// DataContext path, so it follows whatever view model is assigned later.
    /// </summary>
    private void InitializeComponent()
    {
        var nameScope = new NameScope();
        var authenticationVm = Application.Current?.FindResource("AuthenticationVm");

        MinWidth = 1024;
        MinHeight = 500;

        var helpKeyBinding = new KeyBinding { Gesture = KeyGesture.Parse("F1") };
        helpKeyBinding.Bind(KeyBinding.CommandProperty, new Binding("DataContext.OpenHelpCommand") { Source = this });
        KeyBindings.Add(helpKeyBinding);

        foreach (var style in CreateIncludedStyles())
        {
            Styles.Add(style);
        }

        var rootGrid = new Grid
        {
            RowDefinitions = new RowDefinitions("70,*,45"),
            ColumnDefinitions = new ColumnDefinitions("115,*")
        };
        rootGrid.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("GeneralAppBackground"));
        Content = rootGrid;

        rootGrid.Children.Add(CreateSidebar(nameScope));
        rootGrid.Children.Add(CreateHeader(nameScope, authenticationVm));

        var frameContent = new ContentControl
        {
            Name = "FrameContent",
            ZIndex = 2
        };
        nameScope.Register("FrameContent", frameContent);
        DockPanel.SetDock(frameContent, Dock.Right);
        Grid.SetRow(frameContent, 1);
        Grid.SetColumn(frameContent, 1);
        rootGrid.Children.Add(frameContent);

        rootGrid.Children.Add(CreateBottomBar(nameScope));

        NameScope.SetNameScope(this, nameScope);
        nameScope.Complete();
    }

    /// <summary>
    /// Returns the left column: the search box in a 40 px top row and the service list in the
    /// flexible middle row. The 45 px third row is left empty, so the list ends 45 px above the
    /// border's bottom edge. That gap is where the root's bottom bar is drawn.
    /// </summary>
    private Border CreateSidebar(NameScope nameScope)
    {
        // The 115 px column matches the root's sidebar column. Only column 0 receives children
        // here.
        var sidebarGrid = new Grid
        {
            RowDefinitions = new RowDefinitions("40,*,45"),
            ColumnDefinitions = new ColumnDefinitions("115,*")
        };
        // This is the same resource as the list background, so the empty 45 px row looks
        // continuous with the list above it.
        sidebarGrid.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("LeftSidebarBackgroundColor"));

        // The fixed 105 px width leaves 5 px on each side inside the 115 px column.
        var searchBox = new SearchBoxControl
        {
            Name = "SearchBox",
            VerticalAlignment = VerticalAlignment.Center,
            Height = 30,
            Width = 105,
            TextBoxFontSize = 12,
            SearchIconSize = 14,
            ClearButtonWidth = 18,
            ClearButtonSize = 11,
            SearchButtonMargin = new Thickness(5, 0, 2, 0)
        };
        Grid.SetRow(searchBox, 0);
        Grid.SetColumn(searchBox, 0);
        nameScope.Register("SearchBox", searchBox);
        // The watermark follows the localization object, so it tracks whatever the
        // Resources.Search path yields.
        searchBox.Bind(SearchBoxControl.WatermarkProperty, Localized("Search"));
        // Two-way: typing writes SearchText on the view model, and view model changes refill the
        // box.
        searchBox.Bind(SearchBoxControl.TextProperty, new Binding("SearchText") { Mode = BindingMode.TwoWay });
        searchBox.Bind(SearchBoxControl.TextBoxMarginProperty, new DynamicResourceExtension("SearchBoxTextBoxDefaultMargin"));
        sidebarGrid.Children.Add(searchBox);

        // The ItemsPanel and ItemTemplate members are assigned on the view instance, so they must
        // already be set when InitializeComponent runs.
        var leftSidebar = new ListBox
        {
            Name = "LeftSidebar",
            BorderBrush = new ImmutableSolidColorBrush(0xFFD3D3D3),
            BorderThickness = new Thickness(0),
            ItemsPanel = ServicesItemsPanelTemplate,
            ItemTemplate = ServiceItemTemplate
        };
        Grid.SetRow(leftSidebar, 1);
        Grid.SetColumn(leftSidebar, 0);
        nameScope.Register("LeftSidebar", leftSidebar);
        // Items come from the view model's SidebarItems collection; each item becomes the
        // DataContext of its ListBoxItem.
        leftSidebar.Bind(ItemsControl.ItemsSourceProperty, new Binding("SidebarItems"));
        // One-way: the view model's SelectedSidebarItem is pushed into the list, but a click in
        // the list is not written back through this binding.
        leftSidebar.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("SelectedSidebarItem") { Mode = BindingMode.OneWay });
        // With horizontal scrolling disabled, items are measured against the column width instead
        // of unlimited width.
        ScrollViewer.SetHorizontalScrollBarVisibility(leftSidebar, ScrollBarVisibility.Disabled);
        leftSidebar.Bind(TemplatedControl.BackgroundProperty, new DynamicResourceExtension("LeftSidebarBackgroundColor"));
        // Each ListBoxItem's DataContext is its sidebar item, so the IsBusy binding climbs to the
        // enclosing UserControl to read the view's model. While IsBusy is true, every item is
        // disabled and the selection cannot be changed by the user.
        leftSidebar.Styles.Add(new Style(x => x.OfType<ListBoxItem>())
        {
            Setters =
            {
                new Setter(Layoutable.MarginProperty, new Thickness(0, 3, 0, 3)),
                new Setter(InputElement.IsEnabledProperty, new Binding("!DataContext.IsBusy")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor) { AncestorType = typeof(UserControl) }
                })
            }
        });
        // Narrows the vertical scrollbar to 6 px so it takes less of the 115 px column.
        leftSidebar.Styles.Add(new Style(x => x.OfType<ScrollBar>().Class(":vertical"))
        {
            Setters = { new Setter(Layoutable.WidthProperty, 6d) }
        });
        // Sets the part named "thumb" to the same 6 px width, so it fits inside the narrowed bar.
        leftSidebar.Styles.Add(new Style(x => x.OfType<Thumb>().Name("thumb"))
        {
            Setters = { new Setter(Layoutable.WidthProperty, 6d) }
        });
        sidebarGrid.Children.Add(leftSidebar);

        var sidebarBorder = new Border
        {
            BorderThickness = new Thickness(0),
            Child = sidebarGrid
        };
        // Column 0, rows 1 and 2: below the header and down to the window's bottom edge.
        Grid.SetColumn(sidebarBorder, 0);
        Grid.SetRow(sidebarBorder, 1);
        Grid.SetRowSpan(sidebarBorder, 2);
        return sidebarBorder;
    }

    /// <summary>
    /// Builds the header strip: the logo and license block on the left, the upgrade button centred
    /// in the star column, and the home and menu buttons in the third column. The fourth column
    /// gets no children. The 60 px grid sits inside the 70 px root row, and the returned Panel
    /// spans both root columns and carries the header background.
    /// </summary>
    private Panel CreateHeader(NameScope nameScope, object? authenticationVm)
    {
        var headerGrid = new Grid
        {
            Height = 60,
            ColumnDefinitions = new ColumnDefinitions("Auto,*,Auto,Auto"),
            RowDefinitions = new RowDefinitions("60")
        };

        var leftStack = new StackPanel { Orientation = Orientation.Horizontal };
        Grid.SetRow(leftStack, 0);

        // The image is rescaled to 158×50 and drawn at that size, because Stretch.None does no
        // further scaling.
        var logo = new AsyncImage
        {
            Margin = new Thickness(0, 0, 0, 10),
            RescaleToWidth = 158,
            RescaleToHeight = 50,
            Stretch = Stretch.None
        };
        logo.Bind(AsyncImage.AsyncSourceProperty, new DynamicResourceExtension("MainIxmeRenLogo"));

        // The logo is wrapped in a button so clicking it runs GoHomeCommand, the same command as
        // the home button in the menu.
        var logoButton = new Button
        {
            Cursor = new Cursor(StandardCursorType.Hand),
            Background = TransparentBrush(),
            BorderBrush = TransparentBrush(),
            Content = logo
        };
        logoButton.Bind(Button.CommandProperty, new Binding("GoHomeCommand"));
        // Clears the presenter's background and border on hover, so the button itself shows no
        // hover fill or frame.
        logoButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Template().OfType<ContentPresenter>())
        {
            Setters =
            {
                new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()),
                new Setter(ContentPresenter.BorderBrushProperty, TransparentBrush())
            }
        });
        // The same clearing for the pressed state.
        logoButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Template().OfType<ContentPresenter>())
        {
            Setters =
            {
                new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()),
                new Setter(ContentPresenter.BorderBrushProperty, TransparentBrush())
            }
        });

        var logoTip = new ControlWithTipControl
        {
            VerticalAlignment = VerticalAlignment.Center,
            Content = logoButton
        };
        logoTip.Bind(ControlWithTipControl.TextProperty, Localized("Home"));
        leftStack.Children.Add(logoTip);

        var licenseStack = new StackPanel
        {
            VerticalAlignment = VerticalAlignment.Top,
            Orientation = Orientation.Vertical,
            Margin = new Thickness(0, -5, 0, 0)
        };

        // The license type is shown through one of two controls: this clickable text when IsTrial
        // is true, or LicenseTypeText when it is false. For any value of IsTrial, exactly one of
        // the two is visible.
        var trialLicenseText = new TextBlock
        {
            FontSize = 16,
            VerticalAlignment = VerticalAlignment.Top,
            FontWeight = FontWeight.Bold,
            TextAlignment = TextAlignment.Left
        };
        trialLicenseText.Bind(TextBlock.TextProperty, new Binding("LoginInfoHandler.LicenseInfo.LicenseType") { Source = authenticationVm });
        // Adds the "TrialLicenseType_OSX" class only while the authentication model reports IsOsx,
        // so platform-specific styles can target it.
        AddOsxClass(trialLicenseText, "TrialLicenseType_OSX", authenticationVm);

        // CommandParameter is the URL passed to OpenUrlCommand when the trial license text is
        // clicked.
        var trialLicenseButton = new Button
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Top,
            Background = TransparentBrush(),
            BorderThickness = new Thickness(0),
            FontSize = 16,
            CommandParameter = "https://vendor.example/premium/",
            Cursor = new Cursor(StandardCursorType.Hand),
            Content = trialLicenseText
        };
        trialLicenseButton.Bind(Button.CommandProperty, new Binding("OpenUrlCommand"));
        trialLicenseButton.Bind(Visual.IsVisibleProperty, new Binding("IsTrial"));
        trialLicenseButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Template().OfType<ContentPresenter>())
        {
            Setters = { new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()) }
        });
        trialLicenseButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Template().OfType<ContentPresenter>())
        {
            Setters = { new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()) }
        });
        // On hover, the descendant TextBlock gets a different foreground, which is the only visual
        // cue that the text can be clicked.
        trialLicenseButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Descendant().OfType<TextBlock>())
        {
            Setters = { new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFF903444)) }
        });
        licenseStack.Children.Add(trialLicenseButton);

        // Registered by name and given the "LicenseType" class, so code and styles can reach it
        // through the view's name scope.
        var licenseTypeText = new TextBlock
        {
            Name = "LicenseTypeText",
            VerticalAlignment = VerticalAlignment.Top,
            FontSize = 16,
            FontWeight = FontWeight.Bold,
            TextAlignment = TextAlignment.Left
        };
        nameScope.Register("LicenseTypeText", licenseTypeText);
        licenseTypeText.Classes.Add("LicenseType");
        licenseTypeText.Bind(Visual.IsVisibleProperty, new Binding("!IsTrial"));
        licenseTypeText.Bind(TextBlock.TextProperty, new Binding("LoginInfoHandler.LicenseInfo.LicenseType") { Source = authenticationVm });
        AddOsxClass(licenseTypeText, "LicenseType_OSX", authenticationVm);
        licenseStack.Children.Add(licenseTypeText);

        var appVersionText = new TextBlock
        {
            FontSize = 10,
            VerticalAlignment = VerticalAlignment.Top
        };
        appVersionText.Classes.Add("AppVersion");
        // The StringFormat prefixes the version with "v". For example, an AppVersion of "X" is
        // shown as "vX".
        appVersionText.Bind(TextBlock.TextProperty, new MultiBinding
        {
            StringFormat = "v{0}",
            Bindings = { new Binding("LoginInfoHandler.AppVersion") { Source = authenticationVm } }
        });
        AddOsxClass(appVersionText, "AppVersion_OSX", authenticationVm);
        licenseStack.Children.Add(appVersionText);

        // While Updater.IsDownloading is true, this panel shows a "Downloading" label followed by
        // the raw Updater.DownloadProgress value.
        var downloadProgressPanel = new StackPanel { Orientation = Orientation.Horizontal };
        downloadProgressPanel.Classes.Add("DownloadProgress");
        downloadProgressPanel.Bind(Visual.IsVisibleProperty, new Binding("Updater.IsDownloading"));
        AddOsxClass(downloadProgressPanel, "DownloadProgress_OSX", authenticationVm);

        var downloadingText = new TextBlock
        {
            FontWeight = FontWeight.Bold,
            FontSize = 16
        };
        downloadingText.Bind(Visual.IsVisibleProperty, new Binding("Updater.IsDownloading"));
        downloadingText.Bind(TextBlock.TextProperty, Localized("Downloading"));
        downloadProgressPanel.Children.Add(downloadingText);

        var downloadProgressText = new TextBlock
        {
            FontWeight = FontWeight.Bold,
            FontSize = 16
        };
        downloadProgressText.Bind(Visual.IsVisibleProperty, new Binding("Updater.IsDownloading"));
        downloadProgressText.Bind(TextBlock.TextProperty, new Binding("Updater.DownloadProgress"));
        downloadProgressPanel.Children.Add(downloadProgressText);
        licenseStack.Children.Add(downloadProgressPanel);

        // Appears only when the updater reports an available update; clicking it runs the
        // updater's Download command.
        var updateButton = new Button
        {
            HorizontalAlignment = HorizontalAlignment.Left,
            FontSize = 16,
            FontWeight = FontWeight.Bold,
            Background = TransparentBrush(),
            BorderThickness = new Thickness(0),
            BorderBrush = TransparentBrush(),
            Cursor = new Cursor(StandardCursorType.Hand)
        };
        // The text has no background on hover or press; only its colour changes.
        updateButton.Classes.Add("UpdateButton");
        updateButton.Bind(Visual.IsVisibleProperty, new Binding("Updater.IsUpdateAvailable"));
        updateButton.Bind(Button.CommandProperty, new Binding("Updater.Download"));
        updateButton.Bind(ContentControl.ContentProperty, Localized("Update"));
        updateButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Template().OfType<ContentPresenter>())
        {
            Setters = { new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()) }
        });
        updateButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Template().OfType<ContentPresenter>())
        {
            Setters = { new Setter(ContentPresenter.BackgroundProperty, TransparentBrush()) }
        });
        // The button's string content is rendered through an AccessText inside the template, so
        // these three styles target AccessText to colour the text. The later, more specific styles
        // replace the base colour on hover and on press.
        updateButton.Styles.Add(new Style(x => x.OfType<Button>().Descendant().OfType<AccessText>())
        {
            Setters = { new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFF500)) }
        });
        updateButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Descendant().OfType<AccessText>())
        {
            Setters = { new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFDC27)) }
        });
        updateButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Descendant().OfType<AccessText>())
        {
            Setters = { new Setter(TextBlock.ForegroundProperty, new ImmutableSolidColorBrush(0xFFF9C406)) }
        });
        AddOsxClass(updateButton, "UpdateButton_OSX", authenticationVm);
        licenseStack.Children.Add(updateButton);
        leftStack.Children.Add(licenseStack);

        // Shown whenever the view model's IsPremium is false. This is independent of the IsTrial
        // bindings above.
        var freeVersionText = new TextBlock
        {
            FontSize = 20,
            Margin = new Thickness(10, 0, 10, 0),
            FontWeight = FontWeight.Bold,
            VerticalAlignment = VerticalAlignment.Top
        };
        freeVersionText.Bind(Visual.IsVisibleProperty, new Binding("!IsPremium"));
        freeVersionText.Bind(TextBlock.TextProperty, Localized("FreeVersion"));
        leftStack.Children.Add(freeVersionText);
        headerGrid.Children.Add(leftStack);

        // Sits in the star column and is centred there, so it stays in the middle of the header as
        // the window width changes.
        var upgradeStack = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Orientation = Orientation.Horizontal
        };
        Grid.SetColumn(upgradeStack, 1);
        Grid.SetRow(upgradeStack, 0);
        Grid.SetRowSpan(upgradeStack, 2);
        // This style applies to every Button inside this stack. Among other values, it supplies
        // Command = OpenUrlCommand, so the upgrade button gets its command from the style and only
        // sets its own CommandParameter.
        upgradeStack.Styles.Add(new Style(x => x.OfType<Button>())
        {
            Setters =
            {
                new Setter(TemplatedControl.FontSizeProperty, 14d),
                new Setter(InputElement.FocusableProperty, false),
                new Setter(TemplatedControl.ForegroundProperty, new ImmutableSolidColorBrush(0xFFFFFFFF)),
                new Setter(Layoutable.WidthProperty, 100d),
                new Setter(Layoutable.HeightProperty, 48d),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)),
                new Setter(Button.CommandProperty, new Binding("OpenUrlCommand")),
                new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(4))
            }
        });
        // A null background for the pressed presenter means no fill is drawn while the button is
        // held down.
        upgradeStack.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Template().OfType<ContentPresenter>())
        {
            Setters = { new Setter(ContentPresenter.BackgroundProperty, null) }
        });

        // Its CommandParameter is the page URL handed to OpenUrlCommand by the style above.
        var upgradeButton = new Button
        {
            Name = "UpgradeToProButton",
            CommandParameter = "https://vendor.example/premium/?utm_source=desktopApp",
            HorizontalAlignment = HorizontalAlignment.Center
        };
        upgradeButton.Classes.Add("UpgradeToPro");
        nameScope.Register("UpgradeToProButton", upgradeButton);
        // Visible only while IsTrial is true, the same condition as the clickable trial license
        // text.
        upgradeButton.Bind(Visual.IsVisibleProperty, new Binding("IsTrial"));

        var upgradeTip = new ControlWithTipControl { Content = upgradeButton };
        upgradeTip.Bind(ControlWithTipControl.TextProperty, Localized("UpgradeToProTip"));
        upgradeStack.Children.Add(upgradeTip);
        headerGrid.Children.Add(upgradeStack);

        var menuStack = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            VerticalAlignment = VerticalAlignment.Top,
            Height = 60
        };
        Grid.SetColumn(menuStack, 2);

        // The three styles choose the AsyncSource of any AsyncImage inside the button according to
        // its state: normal, pointer-over or pressed. Each state has its own icon resource.
        var homeButton = new Button();
        homeButton.Classes.Add("TextOnly");
        homeButton.Classes.Add("MainTopBar");
        homeButton.Bind(Button.CommandProperty, new Binding("GoHomeCommand"));
        homeButton.Styles.Add(new Style(x => x.OfType<Button>().Descendant().OfType<AsyncImage>())
        {
            Setters = { new Setter(AsyncImage.AsyncSourceProperty, new DynamicResourceExtension("HomeMainIconPath")) }
        });
        homeButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pointerover").Descendant().OfType<AsyncImage>())
        {
            Setters = { new Setter(AsyncImage.AsyncSourceProperty, new DynamicResourceExtension("HomePointeroverIconPath")) }
        });
        homeButton.Styles.Add(new Style(x => x.OfType<Button>().Class(":pressed").Descendant().OfType<AsyncImage>())
        {
            Setters = { new Setter(AsyncImage.AsyncSourceProperty, new DynamicResourceExtension("HomePressedIconPath")) }
        });

        var homeTip = new ControlWithTipControl
        {
            VerticalAlignment = VerticalAlignment.Center,
            Content = homeButton
        };
        homeTip.Bind(ControlWithTipControl.TextProperty, Localized("Home"));
        menuStack.Children.Add(homeTip);

        // The user menu and the dots menu follow the home button in left-to-right order.
        menuStack.Children.Add(new UserMenuDropDownButton { VerticalAlignment = VerticalAlignment.Center });
        menuStack.Children.Add(new DotsMenuDropDownButton { VerticalAlignment = VerticalAlignment.Center });
        headerGrid.Children.Add(menuStack);

        // Row 0 of the root grid, spanning both columns so the header runs over the sidebar column
        // as well.
        var header = new Panel();
        Grid.SetRow(header, 0);
        Grid.SetColumn(header, 0);
        Grid.SetColumnSpan(header, 2);
        header.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("MainPageHeaderBackgroundColor"));
        header.Children.Add(headerGrid);
        return header;
    }

    /// <summary>
    /// Builds the 45 px bottom row. It has two alternating states driven by IsIdle. When idle, it
    /// shows the status text and a centred Transfer button. When busy, it shows a Cancel button
    /// with the status text and a progress bar. Share and Export stay in the rightmost Auto column,
    /// each controlled by its own handler's flag.
    /// </summary>
    private Grid CreateBottomBar(NameScope nameScope)
    {
        var bottomGrid = new Grid { ColumnDefinitions = new ColumnDefinitions("*,Auto,Auto") };
        Grid.SetRow(bottomGrid, 2);
        Grid.SetColumn(bottomGrid, 0);
        Grid.SetColumnSpan(bottomGrid, 2);
        bottomGrid.Bind(Panel.BackgroundProperty, new DynamicResourceExtension("MainGradient"));
        // This style applies to every Button in the bar (Cancel, Transfer, Share and Export),
        // giving each of them at least 150 px width and a 30 px height.
        bottomGrid.Styles.Add(new Style(x => x.OfType<Button>())
        {
            Setters =
            {
                new Setter(Layoutable.MinWidthProperty, 150d),
                new Setter(Layoutable.HeightProperty, 30d),
                new Setter(Layoutable.MarginProperty, new Thickness(0, 1, 0, 0)),
                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                new Setter(TemplatedControl.ForegroundProperty, new DynamicResourceExtension("ButtonMainForeground")),
                new Setter(TemplatedControl.BorderThicknessProperty, new Thickness(0)),
                new Setter(TemplatedControl.FontSizeProperty, 16d),
                new Setter(TemplatedControl.FontWeightProperty, FontWeight.Bold),
                new Setter(TemplatedControl.PaddingProperty, new Thickness(10, 0, 10, 0)),
                new Setter(InputElement.CursorProperty, new Cursor(StandardCursorType.Hand)),
                new Setter(TemplatedControl.CornerRadiusProperty, new CornerRadius(3))
            }
        });

        // ClipToBounds keeps the 24 pt status text from drawing outside the 45 px row.
        var statusGrid = new Grid
        {
            ClipToBounds = true,
            VerticalAlignment = VerticalAlignment.Center
        };
        // The status area spans the star column and the middle Auto column. Nothing else is placed
        // in that middle column, so it sizes to zero.
        Grid.SetColumn(statusGrid, 0);
        Grid.SetColumnSpan(statusGrid, 2);

        var statusText = new TextBlock
        {
            Margin = new Thickness(10, 0, 10, 3),
            FontSize = 24,
            FontWeight = FontWeight.Normal
        };
        // StatusText is shown here only when idle. While busy, the same StatusText is shown in
        // smaller type above the progress bar.
        statusText.Bind(Visual.IsVisibleProperty, new Binding("IsIdle"));
        statusText.Bind(TextBlock.TextProperty, new Binding("StatusText"));
        statusGrid.Children.Add(statusText);

        var transferProgressPanel = new Grid
        {
            Name = "TransferProgressPanel",
            ColumnDefinitions = new ColumnDefinitions("Auto,*"),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Margin = new Thickness(5, 1, 10, 0)
        };
        nameScope.Register("TransferProgressPanel", transferProgressPanel);
        // Bound to the negation of IsIdle, so exactly one of statusText and this panel is visible
        // at a time.
        transferProgressPanel.Bind(Visual.IsVisibleProperty, new Binding("!IsIdle"));

        var cancelTransferButton = new Button { Name = "CancelTransferButton" };
        Grid.SetColumn(cancelTransferButton, 0);
        nameScope.Register("CancelTransferButton", cancelTransferButton);
        // The Cancel button sits in the Auto column to the left of the progress text and bar.
        cancelTransferButton.Bind(Button.CommandProperty, new Binding("CancelTransferCommand"));
        cancelTransferButton.Bind(ContentControl.ContentProperty, Localized("Cancel"));
        transferProgressPanel.Children.Add(cancelTransferButton);

        var progressGrid = new Grid
        {
            RowDefinitions = new RowDefinitions("Auto,Auto"),
            HorizontalAlignment = HorizontalAlignment.Stretch,
            Margin = new Thickness(10, 0, 0, 4)
        };
        Grid.SetColumn(progressGrid, 1);

        var progressText = new TextBlock
        {
            Margin = new Thickness(0, 0, 0, 3),
            FontSize = 16
        };
        Grid.SetRow(progressText, 0);
        progressText.Bind(TextBlock.TextProperty, new Binding("StatusText"));
        progressGrid.Children.Add(progressText);

        // Maximum is 1, so Progress is read as a fraction. For example, a value of 0.25 fills a
        // quarter of the bar.
        var progress = new ProgressBar
        {
            Name = "progress",
            Height = 10,
            MinHeight = 0,
            Margin = new Thickness(0),
            Background = new ImmutableSolidColorBrush(0xFFFFFFFF),
            Maximum = 1,
            Template = new FuncControlTemplate<ProgressBar>(BuildProgressBarTemplate)
        };
        Grid.SetRow(progress, 1);
        nameScope.Register("progress", progress);
        // The fill colour comes from a resource and follows theme changes. The track background is
        // a fixed brush.
        progress.Bind(TemplatedControl.ForegroundProperty, new DynamicResourceExtension("MainGradientDarker"));
        progress.Bind(RangeBase.ValueProperty, new Binding("Progress"));
        // Hides the bar while Value is exactly 0. Any value above zero, for example 0.01, makes it
        // visible again.
        progress.Styles.Add(new Style(x => x.OfType<ProgressBar>().PropertyEquals(RangeBase.ValueProperty, 0d))
        {
            Setters = { new Setter(Visual.IsVisibleProperty, false) }
        });
        progressGrid.Children.Add(progress);
        transferProgressPanel.Children.Add(progressGrid);
        statusGrid.Children.Add(transferProgressPanel);
        bottomGrid.Children.Add(statusGrid);

        // Spans all three columns and is centred, so the Transfer button stays in the middle of
        // the whole bar. It overlaps the status text area, but only while IsIdle is true.
        var transferButtonPanel = new StackPanel
        {
            Name = "TransferButtonPanel",
            Orientation = Orientation.Horizontal,
            VerticalAlignment = VerticalAlignment.Center,
            HorizontalAlignment = HorizontalAlignment.Center
        };
        Grid.SetColumn(transferButtonPanel, 0);
        Grid.SetColumnSpan(transferButtonPanel, 3);
        nameScope.Register("TransferButtonPanel", transferButtonPanel);
        transferButtonPanel.Bind(Visual.IsVisibleProperty, new Binding("IsIdle"));

        var transferButton = new Button
        {
            Name = "TransferButton",
            HorizontalAlignment = HorizontalAlignment.Center
        };
        nameScope.Register("TransferButton", transferButton);
        transferButton.Bind(ContentControl.ContentProperty, Localized("Transfer"));
        // The command comes from the selected sidebar item's own ViewModel. When nothing is
        // selected, the path yields no command.
        transferButton.Bind(Button.CommandProperty, new Binding("SelectedSidebarItem.ViewModel.TransferCommand"));
        // A Binding with no path passes the button's DataContext itself, the main view model, as
        // the command parameter.
        transferButton.Bind(Button.CommandParameterProperty, new Binding { Mode = BindingMode.OneWay });
        // Enabled only while the view model's CanTransfer is true. Visibility is controlled
        // separately by IsTransferButtonVisible.
        transferButton.Bind(InputElement.IsEnabledProperty, new Binding("CanTransfer"));
        transferButton.Bind(Visual.IsVisibleProperty, new Binding("IsTransferButtonVisible"));
        transferButtonPanel.Children.Add(transferButton);
        bottomGrid.Children.Add(transferButtonPanel);

        var actionsPanel = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Right
        };
        // The right-hand Auto column; the panel keeps Share before Export.
        Grid.SetColumn(actionsPanel, 2);

        var shareButton = new Button { Margin = new Thickness(0) };
        shareButton.Bind(ContentControl.ContentProperty, Localized("Share"));
        // Both visibility and command come from ShareHandler, so the button appears only when that
        // handler says sharing is possible.
        shareButton.Bind(Visual.IsVisibleProperty, new Binding("ShareHandler.CanShare"));
        shareButton.Bind(Button.CommandProperty, new Binding("ShareHandler.ShareCommand"));

        var shareTip = new ControlWithTipControl
        {
            Margin = new Thickness(5, 1, 5, 0),
            Padding = new Thickness(5),
            VerticalAlignment = VerticalAlignment.Center,
            Content = shareButton
        };
        shareTip.Bind(ControlWithTipControl.TextProperty, Localized("ShareTip"));
        actionsPanel.Children.Add(shareTip);

        var exportButton = new Button
        {
            Margin = new Thickness(0),
            Padding = new Thickness(5, 0, 5, 0)
        };
        exportButton.Bind(ContentControl.ContentProperty, Localized("Export"));
        // Export follows the same pattern through ExportHandler. The extra horizontal padding is
        // set locally, so it takes precedence over the bar-wide Button style.
        exportButton.Bind(Visual.IsVisibleProperty, new Binding("ExportHandler.CanExport"));
        exportButton.Bind(Button.CommandProperty, new Binding("ExportHandler.ExportCommand"));

        var exportTip = new ControlWithTipControl
        {
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(5, 1, 5, 0),
            Padding = new Thickness(5),
            Content = exportButton
        };
        exportTip.Bind(ControlWithTipControl.TextProperty, Localized("ExportTip"));
        actionsPanel.Children.Add(exportTip);
        bottomGrid.Children.Add(actionsPanel);

        return bottomGrid;
    }

    /// <summary>
    /// Builds a binding whose path is "Resources." plus the key, with
    /// LocalizationProvider.Localization as the source. For example, Localized("Cancel") binds to
    /// Resources.Cancel. Each call returns a new Binding, so each control gets its own binding.
    /// </summary>
    private static Binding Localized(string key) =>
        new($"Resources.{key}") { Source = LocalizationProvider.Localization };

    /// <summary>
    /// A new brush on each call, with alpha zero, so it draws nothing. Pointer-over and pressed
    /// styles use it to clear a presenter's fill.
    /// </summary>
    private static IBrush TransparentBrush() => new ImmutableSolidColorBrush(0x00FFFFFF);

    /// <summary>
    /// Attaches a new AddClassBehavior carrying the given class name to the target. The behaviour's
    /// IsEnabled is bound to LoginInfoHandler.IsOsx on the authentication model, so the class is
    /// tied to the macOS flag.
    /// </summary>
    private static void AddOsxClass(AvaloniaObject target, string className, object? authenticationVm)
    {
        var behavior = new AddClassBehavior { Class = className };
        behavior.Bind(AddClassBehavior.IsEnabledProperty, new Binding("LoginInfoHandler.IsOsx") { Source = authenticationVm });
        Interaction.GetBehaviors(target).Add(behavior);
    }
}
