/*
 * Converter for XAML bindings that inverts a bool both ways. A null or non-bool value makes the
 * cast throw.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Solar
{
    /// <summary>
    /// Negates a bool, both ways.
    /// </summary>
    public class Not_Boolean : IValueConverter
    {
        public object Convert(object Value, Type TargetType, object Parameter, CultureInfo Culture)
        {
            return !(bool)Value;
        }

        public object ConvertBack(object Value, Type TargetType, object Parameter, CultureInfo Culture)
        {
            return !(bool)Value;
        }
    }
}
