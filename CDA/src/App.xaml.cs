using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CDA
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }

    /// <summary>
    /// One converter serves several bindings: a bool is inverted, an int becomes true only when
    /// above zero, a brush passes through, and a Color becomes a name.
    /// </summary>
    public class Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
                return !((bool)value);

            if (value is int)
                return (int)value > 0;

            if (value is System.Windows.Media.SolidColorBrush)
                return value;

            if (value is System.Windows.Media.Color)
            {
                PropertyInfo pi;
                
                // Returns the name of the first Colors property close to the value;
                // Color.FromRgb(255, 0, 0) gives "Red".
                if ((pi = typeof(System.Windows.Media.Colors).GetProperties()
                    .FirstOrDefault(p => System.Windows.Media.Color.AreClose(
                            (System.Windows.Media.Color)p.GetValue(null), 
                            (System.Windows.Media.Color)value))) != null)
                    return pi.Name;
                else    
                    return "unnamed color";
            }

            // Any other type leaves the target value as it is.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value,
            Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Nothing is ever written back: null resets the source, anything else is ignored.
            if (value == null)
                return DependencyProperty.UnsetValue;

            return Binding.DoNothing;
        }
    }

    public class Validator : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (value == null)
                return new ValidationResult(false, "value cannot be empty.");

            int i;

            // Expects the text box string; both bounds are inclusive, so 5 and 1000 pass while 4
            // and 1001 fail.
            if (!Int32.TryParse((string)value, out i) || i > 1000 || i < 5)
                return new ValidationResult(false, "value must be integer between 5 and 1000");

            return ValidationResult.ValidResult;
        }
    }
}
