/*
 * Binding converter that maps a numeric software code to a fixed display name without any database
 * lookup. ConvertBack returns its input unchanged.
 */
namespace Titanium.Utilitarios
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    [ValueConversion(typeof(Int16), typeof(string))]
    public class ConversorNomeSoftware : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }

            Int16 valor = 0;
            // The value is parsed from its ToString form, so the string "7" and a boxed Int16 7
            // map the same way. Null, text that is not a number, and numbers outside the Int16
            // range all give an empty string.
            if (!Int16.TryParse(value.ToString(), out valor))
            {
                return "";
            }

            // Codes 1 to 16 and 18 have names. Code 17, zero, negatives and any other value fall
            // through to the empty string after the switch. Case order has no effect, so listing
            // 13 before 12 changes nothing.
            switch (valor)
            {
                case 1:
                    return "Supra Titanium";
                case 2:
                    return "Supra PDV Titanium";
                case 3:
                    return "Sawer Titanium";
                case 4:
                    return "G-Doc Titanium";
                case 5:
                    return "Cash Titanium";
                case 6:
                    return "Gourmet Titanium";
                case 7:
                    return "Farm-S Titanium";
                case 8:
                    return "Personal Titanium";
                case 9:
                    return "SyvoVio Titanium";
                case 10:
                    return "Frota Titanium";
                case 11:
                    return "Supra Plus";
                case 13:
                    return "Sawer DOS";
                case 12:
                    return "Cash DOS";
                case 14:
                    return "Personal DOS";
                case 15:
                    return "e-Park Titanium";
                case 16:
                    return "ContaCerta Titanium";
                case 18:
                    return "GpsFacil";
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
