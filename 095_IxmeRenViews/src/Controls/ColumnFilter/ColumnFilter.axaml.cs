/*
 * A column-header filter control: a button opens a popup with a search box and filter items, and
 * the apply button packs the column property name, search text and items into a FilterResult. It
 * stores that result as its own command parameter and closes the popup. The constructor loads the
 * markup before looking up the named controls, so those names must exist in the XAML.
 */
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using ReactiveUI;
using IxmeRen.ViewModels.Models.Filter;

namespace IxmeRen.Views.Controls.ColumnFilter
{
    public class ColumnFilter : UserControl
    {
        /// <summary>
        /// Registered under the CLR name FilterPropertyName, whose value is copied into each
        /// FilterResult.
        /// </summary>
        public static readonly StyledProperty<string> FilterProperty =
            AvaloniaProperty.Register<ColumnFilter, string>(nameof(FilterPropertyName));
        
        /// <summary>
        /// Takes a FilterResult parameter, matching what ApplyButtonOnClick stores on the apply
        /// button.
        /// </summary>
        public static readonly StyledProperty<ReactiveCommand<FilterResult, System.Reactive.Unit>> ApplyFilterCommandProperty =
            AvaloniaProperty.Register<ColumnFilter, ReactiveCommand<FilterResult, System.Reactive.Unit>>(nameof(ApplyFilterCommand));

        public static readonly StyledProperty<List<FilterItem>> FilterListProperty =
            AvaloniaProperty.Register<ColumnFilter, List<FilterItem>>(nameof(FilterList));

        private Popup _popup = null!;
        private Button _applyButton = null!;
        private TextBox _searchLine = null!;

        internal UserControl? ColumnRootFilter;
        internal Button? OpenButton;
        internal Popup? Popup;
        internal ItemsControl? Filters;
        internal TextBox? SearchLine;
        internal Button? ApplyButton;

        public string FilterPropertyName
        {
            get => GetValue(FilterProperty);
            set => SetValue(FilterProperty, value);
        }
        public ReactiveCommand<FilterResult, System.Reactive.Unit> ApplyFilterCommand
        {
            get => GetValue(ApplyFilterCommandProperty);
            set => SetValue(ApplyFilterCommandProperty, value);
        }
        public IEnumerable<FilterItem>? FilterList
        {
            get => GetValue(FilterListProperty);
            set => SetValue(FilterListProperty, value);
        }

        public ColumnFilter()
        {
            InitializeComponent();
            // These lookups run after InitializeComponent loads the XAML; the ! assumes each name
            // exists.
            _popup = this.Find<Popup>("Popup")!;
            _searchLine = this.Find<TextBox>("SearchLine")!;
            _applyButton = this.Find<Button>("ApplyButton")!;
        }

        private void OpenButtonOnClick(object? sender, RoutedEventArgs e)
        {
            _popup.Open();
        }


        private void ApplyButtonOnClick(object? sender, RoutedEventArgs e)
        {
            // FilterItems gets a reference to the current list; the items are not copied.
            var result = new FilterResult() 
            { 
                FilterProperty = FilterPropertyName, 
                SearchLineText = _searchLine?.Text,
                FilterItems = FilterList
            };

            // set the command parameter so the viewmodel can access it
            _applyButton.CommandParameter = result;
            _popup.Close();
        }

        /// <summary>
        /// With loadXaml false the markup is not loaded here, and any lookup yields null when no
        /// name scope is found.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                AvaloniaXamlLoader.Load(this);
            }
            ColumnRootFilter = this.FindNameScope()?.Find<UserControl>("ColumnRootFilter");
            OpenButton = this.FindNameScope()?.Find<Button>("OpenButton");
            Popup = this.FindNameScope()?.Find<Popup>("Popup");
            Filters = this.FindNameScope()?.Find<ItemsControl>("Filters");
            SearchLine = this.FindNameScope()?.Find<TextBox>("SearchLine");
            ApplyButton = this.FindNameScope()?.Find<Button>("ApplyButton");
        }
    }
}
