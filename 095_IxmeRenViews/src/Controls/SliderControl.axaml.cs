/*
 * An Avalonia user control that exposes a label, an integer range and a current value as bindable
 * direct properties. It keeps an int Value and its text form ValueString in step: setting Value
 * writes its decimal text, and setting ValueString parses the text into Value only when it is all
 * digits. Minimum and Maximum are only stored and raised for bindings in this code.
 */
using System;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
namespace IxmeRen.Views.Controls {
    public class SliderControl : UserControl {
        private string _text;
        private int _minimum;
        private int _maximum;
        private int _value;
        private string _valueString;

        public string Text {
            get => _text;
            set => SetAndRaise(TextProperty, ref _text, value);
        }
        public int Minimum {
            get => _minimum;
            set => SetAndRaise(MinimumProperty, ref _minimum, value);
        }
        public int Maximum {
            get => _maximum;
            set => SetAndRaise(MaximumProperty, ref _maximum, value);
        }
        public string ValueString {
            get => _valueString;
            set {
                SetAndRaise(ValueStringProperty, ref _valueString, value);
                
                // Empty text, or text such as "-3" or "4a", keeps the previous Value, while "42"
                // sets Value to 42. It raises ValueProperty directly rather than going through the
                // Value setter, which would write ValueString back again.
                if (value != "" && NumberRegex.IsMatch(ValueString)) {
                    SetAndRaise(ValueProperty, ref _value, Convert.ToInt32(value));
                }
            }
        }
        public int Value {
            get => _value;
            set {
                // Both properties are raised so bindings to either one see the change. For
                // example, Value = 7 makes ValueString "7".
                SetAndRaise(ValueProperty, ref _value, value);
                SetAndRaise(ValueStringProperty, ref _valueString, value.ToString());
            }
        }

        /// <summary>
        /// The pattern is anchored at both ends, so the whole string must be digits and any sign or
        /// space fails.
        /// </summary>
        private Regex NumberRegex = new Regex("^\\d+$");

        public SliderControl() {
            InitializeComponent();
        }

        internal UserControl SliderRootControl;

        /// <summary>
        /// Loads the markup when loadXaml is true, then looks up the named root element; the field
        /// stays null if there is no name scope or match.
        /// </summary>
        public void InitializeComponent(bool loadXaml=true) {
            if (loadXaml)
            AvaloniaXamlLoader.Load(this);
            SliderRootControl = this.FindNameScope()?.Find<UserControl>("SliderRootControl");
        }

        /// <summary>
        /// Each property is registered against the backing fields above, with OneWay as its default
        /// binding mode.
        /// </summary>
        public static readonly DirectProperty<SliderControl, string> TextProperty =
                    AvaloniaProperty.RegisterDirect<SliderControl, string>(
                        nameof(Text),
                        o => o.Text, 
                        (o, v) => o.Text = v,
                        defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public static readonly DirectProperty<SliderControl, int> MinimumProperty =
            AvaloniaProperty.RegisterDirect<SliderControl, int>(
                nameof(Minimum),
                o => o.Minimum, 
                (o, v) => o.Minimum = v,
                defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public static readonly DirectProperty<SliderControl, int> MaximumProperty =
            AvaloniaProperty.RegisterDirect<SliderControl, int>(
                nameof(Maximum),
                o => o.Maximum, 
                (o, v) => o.Maximum = v,
                defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public static readonly DirectProperty<SliderControl, int> ValueProperty =
            AvaloniaProperty.RegisterDirect<SliderControl, int>(
                nameof(Value),
                o => o.Value, 
                (o, v) => o.Value = v,
                defaultBindingMode: Avalonia.Data.BindingMode.OneWay);

        public static readonly DirectProperty<SliderControl, string> ValueStringProperty =
            AvaloniaProperty.RegisterDirect<SliderControl, string>(
                nameof(ValueString),
                o => o.ValueString, 
                (o, v) => o.ValueString = v,
                defaultBindingMode: Avalonia.Data.BindingMode.OneWay);
    }
}
