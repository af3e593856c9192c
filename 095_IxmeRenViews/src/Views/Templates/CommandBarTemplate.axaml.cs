/*
 * Defines a command bar user control that publishes a selected tab, a collection of command view
 * models, two item commands, a nullable check state and text and watermark strings as Avalonia
 * properties for bindings. SelectedTab, Text and Watermark keep their values in the property
 * store. The other four keep theirs in private fields and announce changes through SetAndRaise.
 * The constructor loads the markup and then looks up named child elements, so the element fields
 * are usable only after construction.
 */
#pragma warning disable IDE0079
#pragma warning disable CS0108

using System.Collections.Generic;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;

// ReSharper disable DelegateSubtraction
// ReSharper disable RedundantDelegateCreation
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming

#nullable disable

namespace IxmeRen.Views.Views.Templates {
    public class CommandBarTemplate : UserControl, IxmeRen.Views.Controls.TabControls.Interfaces.ITabControl<IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase> {
        /// <summary>
        /// The field starts at false, but the property is registered with a null unset value, so
        /// the field and the registered default disagree until a value is set.
        /// </summary>
        private bool? _isChecked = false;
        private ICommand _checkBoxItemCommand;
        private ICommand _listItemCommand;
        /// <summary>
        /// Starts as an empty list so that bindings to Commands see no items instead of null until
        /// a collection is assigned.
        /// </summary>
        private IEnumerable<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase> _commands = new Avalonia.Collections.AvaloniaList<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase>();
        /// <summary>
        /// No default is given, so SelectedTab reads null until it is set or bound.
        /// </summary>
        public static readonly global::Avalonia.StyledProperty<IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase> SelectedTabProperty = global::Avalonia.AvaloniaProperty.Register<CommandBarTemplate, IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase>("SelectedTab");
        /// <summary>
        /// Defaults to two-way binding, so a check change made inside the control flows back to the
        /// bound source without the binding asking for it.
        /// </summary>
        public static readonly global::Avalonia.DirectProperty<CommandBarTemplate, bool?> IsCheckedProperty = global::Avalonia.AvaloniaProperty.RegisterDirect<CommandBarTemplate, bool?>("IsChecked", (CommandBarTemplate o) => o.IsChecked, (CommandBarTemplate o, bool? v) => o.IsChecked = v, default(bool?), Avalonia.Data.BindingMode.TwoWay);
        /// <summary>
        /// With data validation enabled, errors from the bound source are reported to this control.
        /// </summary>
        public static readonly global::Avalonia.DirectProperty<CommandBarTemplate, System.Windows.Input.ICommand> ListItemCommandProperty = global::Avalonia.AvaloniaProperty.RegisterDirect<CommandBarTemplate, System.Windows.Input.ICommand>("ListItemCommand", (CommandBarTemplate button) => button.ListItemCommand, (CommandBarTemplate button, System.Windows.Input.ICommand command) => button.ListItemCommand = command, enableDataValidation: true);
        public static readonly global::Avalonia.DirectProperty<CommandBarTemplate, System.Windows.Input.ICommand> CheckBoxItemCommandProperty = global::Avalonia.AvaloniaProperty.RegisterDirect<CommandBarTemplate, System.Windows.Input.ICommand>("CheckBoxItemCommand", (CommandBarTemplate checkBox) => checkBox.CheckBoxItemCommand, (CommandBarTemplate checkBox, System.Windows.Input.ICommand command) => checkBox.CheckBoxItemCommand = command, enableDataValidation: true);
        public static readonly global::Avalonia.DirectProperty<CommandBarTemplate, IEnumerable<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase>> CommandsProperty = global::Avalonia.AvaloniaProperty.RegisterDirect<CommandBarTemplate, IEnumerable<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase>>("Commands", (CommandBarTemplate o) => o.Commands, (CommandBarTemplate o, IEnumerable<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase> v) => o.Commands = v);
        /// <summary>
        /// AddOwner reuses TextBlock's property identity, so the default value and metadata come
        /// from that registration.
        /// </summary>
        public static readonly global::Avalonia.StyledProperty<string> TextProperty = global::Avalonia.Controls.TextBlock.TextProperty.AddOwner<CommandBarTemplate>();
        public static readonly global::Avalonia.StyledProperty<string> WatermarkProperty = global::Avalonia.AvaloniaProperty.Register<CommandBarTemplate, string>("Watermark");
        public IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase SelectedTab {
            get {
                return base.GetValue<IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase>(SelectedTabProperty);
            }
            set {
                // Sets at LocalValue priority, which takes precedence over style and template
                // values for this property.
                base.SetValue<IxmeRen.ViewModels.ViewModels.TabViewModels.Base.TabViewModelBase>(SelectedTabProperty, value, global::Avalonia.Data.BindingPriority.LocalValue);
            }
        }

        public string Text {
            get {
                return base.GetValue<string>(TextProperty);
            }
            set {
                base.SetValue<string>(TextProperty, value, global::Avalonia.Data.BindingPriority.LocalValue);
            }
        }
        public string Watermark {
            get {
                return base.GetValue<string>(WatermarkProperty);
            }
            set {
                base.SetValue<string>(WatermarkProperty, value, global::Avalonia.Data.BindingPriority.LocalValue);
            }
        }
        public bool? IsChecked {
            get { return _isChecked; }
            // SetAndRaise writes the backing field and raises a property change only when the new
            // value differs from the old one.
            set { SetAndRaise(IsCheckedProperty, ref _isChecked, value); }
        }
        public ICommand ListItemCommand {
            get { return _listItemCommand; }
            set { SetAndRaise(ListItemCommandProperty, ref _listItemCommand, value); }
        }
        public ICommand CheckBoxItemCommand {
            get { return _checkBoxItemCommand; }
            set { SetAndRaise(CheckBoxItemCommandProperty, ref _checkBoxItemCommand, value); }
        }
        public IEnumerable<IxmeRen.ViewModels.ViewModels.CommandViewModels.Base.CommandViewModelBase> Commands {
            get { return _commands; }
            // A setter can replace the initial empty list with null, so consumers cannot count on
            // a non-null collection.
            set { SetAndRaise(CommandsProperty, ref _commands, value); }
        }
        public CommandBarTemplate() {
            // Must run before any use of the named element fields, which stay null until it
            // completes.
            this.InitializeComponent();
        }
        internal UserControl CommandBarTemplateRootControl;
        internal Grid CommandGrid;
        internal ItemsRepeater CommandsRepeater;
        [global::System.Diagnostics.CodeAnalysis.MemberNotNull("CommandBarTemplateRootControl")]
        [global::System.Diagnostics.CodeAnalysis.MemberNotNull("CommandGrid")]
        [global::System.Diagnostics.CodeAnalysis.MemberNotNull("CommandsRepeater")]
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml) {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
            this.CommandBarTemplateRootControl = NameScopeExtensions.FindNameScope(this)?.Find<Avalonia.Controls.UserControl>("CommandBarTemplateRootControl");
            this.CommandGrid = NameScopeExtensions.FindNameScope(this)?.Find<Avalonia.Controls.Grid>("CommandGrid");
            this.CommandsRepeater = NameScopeExtensions.FindNameScope(this)?.Find<Avalonia.Controls.ItemsRepeater>("CommandsRepeater");
        }
    }
}
