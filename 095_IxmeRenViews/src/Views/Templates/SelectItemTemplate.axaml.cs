/*
 * Defines a templated content control for choosing one item from a list and confirming the choice.
 * Callers bind its text, the items, an item template, the selected item and two commands. When the
 * control template is applied, the control finds the button named Confirm_Button and keeps it
 * enabled only while an item is selected. The constructor loads the XAML markup before any
 * template is applied.
 */
#pragma warning disable
#nullable disable
namespace IxmeRen.Views.Views.Templates
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Windows.Input;
    using Avalonia;
    using Avalonia.Collections;
    using Avalonia.Controls;
    using Avalonia.Controls.Presenters;
    using Avalonia.Controls.Primitives;
    using Avalonia.Controls.Templates;
    using Avalonia.Data;
    using Avalonia.Layout;
    using Avalonia.Markup.Xaml;
    using Avalonia.Media;
    using ReactiveUI;
    using Splat;

    public class SelectItemTemplate : ContentControl
    {
        public static readonly StyledProperty<string> TextProperty =
            AvaloniaProperty.Register<SelectItemTemplate, string>(nameof(Text));

        public static readonly StyledProperty<string> ItemTextProperty =
            AvaloniaProperty.Register<SelectItemTemplate, string>(nameof(ItemText));

        /// <summary>
        /// The getter and setter read and write a plain CLR field, so changes are raised only
        /// through SetAndRaise in the TemplateItems setter.
        /// </summary>
        public static readonly DirectProperty<SelectItemTemplate, IEnumerable> TemplateItemsProperty =
            AvaloniaProperty.RegisterDirect<SelectItemTemplate, IEnumerable>(
                nameof(TemplateItems),
                o => o.TemplateItems,
                (o, v) => o.TemplateItems = v);

        public static readonly DirectProperty<SelectItemTemplate, object> SelectedItemProperty =
            AvaloniaProperty.RegisterDirect<SelectItemTemplate, object>(
                nameof(SelectedItem),
                o => o.SelectedItem,
                (o, v) => o.SelectedItem = v);

        /// <summary>
        /// The property is typed as ReactiveCommand&lt;Unit, Unit&gt;, so a bound source must
        /// supply that exact command type rather than any ICommand.
        /// </summary>
        public static readonly DirectProperty<SelectItemTemplate, ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit>> CommandProperty =
                    AvaloniaProperty.RegisterDirect<SelectItemTemplate, ReactiveCommand<Unit, Unit>>(nameof(Command), o => o.Command,
                        (o, v) => o.Command = v);

        public static readonly DirectProperty<SelectItemTemplate, ICommand> NavigateBackCommandProperty =
            AvaloniaProperty.RegisterDirect<SelectItemTemplate, ICommand>(nameof(NavigateBackCommand), o => o.NavigateBackCommand,
                (o, v) => o.NavigateBackCommand = v);

        public new static readonly StyledProperty<IDataTemplate> ItemTemplateProperty =
            AvaloniaProperty.Register<ItemsControl, IDataTemplate>(nameof(ItemTemplate));

        /// <summary>
        /// This must match the name of a Button in the control template, because OnApplyTemplate
        /// looks the button up by this string in the template's name scope.
        /// </summary>
        private const string ConfirmButtonControlName = "Confirm_Button";

        private object _selectedItem;

        private ReactiveCommand<Unit, Unit> _command;

        private ICommand _navigateBackCommand;

        public string Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string ItemText
        {
            get => GetValue(ItemTextProperty);
            set => SetValue(ItemTextProperty, value);
        }

        /// <summary>
        /// The field starts as an empty AvaloniaList, so TemplateItems is not null until a caller
        /// assigns null.
        /// </summary>
        private IEnumerable _templateItems = new AvaloniaList<object>();
        public IEnumerable TemplateItems
        {
            get => _templateItems;
            // SetAndRaise stores the value and raises a property change only when the new value
            // differs from the old one.
            set => SetAndRaise(TemplateItemsProperty, ref _templateItems, value);
        }

        public object SelectedItem
        {
            get => _selectedItem;
            set => SetAndRaise(SelectedItemProperty, ref _selectedItem, value);
        }

        public ReactiveCommand<Unit, Unit> Command
        {
            get => _command;
            set => SetAndRaise(CommandProperty, ref _command, value);
        }

        public ICommand NavigateBackCommand
        {
            get => _navigateBackCommand;
            set => SetAndRaise(NavigateBackCommandProperty, ref _navigateBackCommand, value);
        }

        public IDataTemplate ItemTemplate
        {
            get => GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public SelectItemTemplate()
        {
            this.InitializeComponent();
        }

        protected override void OnApplyTemplate(TemplateAppliedEventArgs e)
        {
            base.OnApplyTemplate(e);
            var confirmButton = e.NameScope.Find<Button>(ConfirmButtonControlName);
            // WhenAnyValue emits the current SelectedItem at once, so the button starts disabled
            // when nothing is selected. ObserveOn marshals each update to the UI thread before
            // IsEnabled is set.
            this.WhenAnyValue(x => x.SelectedItem)
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(x => confirmButton.IsEnabled = x != null);
        }

        /// <summary>
        /// With loadXaml set to false the markup is skipped, but the constructor always calls this
        /// with the default of true.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
        }
    }
}
