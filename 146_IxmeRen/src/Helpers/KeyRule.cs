/*
 * A WPF validation rule that hands the entered text to IxmeRenLogin.CheckKey and marks the binding
 * invalid whenever that check fails.
 */
using System.Globalization;
using System.Windows.Controls;
using IxmeRen.Data.Api;

namespace IxmeRen.Helpers
{
    public class KeyRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The value is cast to string, so a non-string input throws; whether an empty or null
            // key passes depends entirely on CheckKey.
            if (!IxmeRenLogin.CheckKey((string) value))
            {
                return new ValidationResult(false,
                    "Please enter valid key. Or no license key to start with Trial");
            }
            return new ValidationResult(true, null);
        }
    }
}
