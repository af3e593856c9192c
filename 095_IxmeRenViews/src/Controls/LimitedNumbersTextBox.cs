/*
 * A text box limited to integers between Minimum and Maximum. Typed characters are filtered before
 * the box receives them. Each change to Text, Minimum or Maximum sets or clears a validation error
 * but leaves an out-of-range number in place. Losing focus clamps the text into range, and
 * non-numeric text is replaced by Minimum.
 */
using System;
using System.Text.RegularExpressions;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace IxmeRen.Views.Controls;

public class LimitedNumbersTextBox : TextBox
{
    public LimitedNumbersTextBox()
    {
        // Tunnel routing runs this handler before TextBox's own input handling, so blanking e.Text
        // drops the character.
        AddHandler(TextInputEvent, CheckEnterValueOnChar, RoutingStrategies.Tunnel);

        PropertyChanged += CheckEnterValueOnChar;
        LostFocus += CheckValueOnLimitations;
    }

    /// <summary>
    /// A lone "-" is accepted so that a negative number can be typed in steps; "12a" fails.
    /// </summary>
    private readonly Regex NumberOrMinusRegex = new(@"^-?\d+$|^-$");

    private bool IsTextNumber(string x)
    {
        return NumberOrMinusRegex.IsMatch(x);
    }

    private void CheckValueOnLimitations(object? sender, RoutedEventArgs e)
    {
        // When parsing fails, value is 0. With Minimum -10 and text "-", Text becomes "-10", and
        // the range checks then compare against 0.
        var result = int.TryParse(Text, out var value);

        if (!result)
            Text = Minimum.ToString();

        if (value > Maximum)
            Text = Maximum.ToString();

        if (value < Minimum)
            Text = Minimum.ToString();
    }

    /// <summary>
    /// This runs on every property change and checks only changes of Text, Minimum and Maximum, so
    /// setting the errors here does not run it again.
    /// </summary>
    private void CheckEnterValueOnChar(object? sender, AvaloniaPropertyChangedEventArgs e)
    {
        if (string.IsNullOrEmpty(Text))
            return;

        if (!IsInitialized)
            return;

        if (e.Property != TextProperty && e.Property != MinimumProperty && e.Property != MaximumProperty)
            return;

        DataValidationErrors.ClearErrors(this);

        if (!IsTextNumber(Text))
        {
            Text = Minimum.ToString();
            return;
        }

        // This can still fail after the regex passes, for a lone "-" or for digits beyond int
        // range such as "99999999999".
        var result = int.TryParse(Text, out var value);

        if (!result)
        {
            DataValidationErrors.SetError(this, new DataValidationException("Incorrect Value"));
            return;
        }

        if (value < Minimum)
        {
            DataValidationErrors.SetError(this, new DataValidationException($"Value must be greater than {Minimum}"));
            return;
        }

        if (value > Maximum)
        {
            DataValidationErrors.SetError(this, new DataValidationException($"Value must be less than {Maximum}"));
        }
    }

    public void CheckEnterValueOnChar(object? sender, TextInputEventArgs e)
    {
        // Each typed chunk must match the regex on its own, and a second minus is dropped.
        if (!IsTextNumber(e.Text ?? string.Empty) || (Text?.Contains('-') == true && e.Text == "-"))
        {
            e.Text = "";
        }
    }

    private int _minimum;

    public int Minimum
    {
        get => _minimum;
        // SetAndRaise raises a property change, which reruns validation against the current text.
        set => SetAndRaise(MinimumProperty, ref _minimum, value);
    }

    public static readonly DirectProperty<LimitedNumbersTextBox, int> MinimumProperty =
        AvaloniaProperty.RegisterDirect<LimitedNumbersTextBox, int>(
            nameof(Minimum),
            o => o.Minimum,
            (o, v) => o.Minimum = v);

    private int _maximum;

    public int Maximum
    {
        get => _maximum;
        set => SetAndRaise(MaximumProperty, ref _maximum, value);
    }

    public static readonly DirectProperty<LimitedNumbersTextBox, int> MaximumProperty =
        AvaloniaProperty.RegisterDirect<LimitedNumbersTextBox, int>(
            nameof(Maximum),
            o => o.Maximum,
            (o, v) => o.Maximum = v);

    protected override Type StyleKeyOverride => typeof(TextBox);
}
