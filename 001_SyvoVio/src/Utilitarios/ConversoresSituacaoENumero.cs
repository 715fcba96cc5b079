/*
 * Provides WPF value converters that turn entity values into display text, brushes or numbers for
 * data binding. Two converters map a cancellation flag to a label or a colour and use no outside
 * state. The other three translate between an internal code and a visible number. They do this by
 * querying the database through a new SyvoVioEntidades context, built from
 * Titanium.Login.ConexaoStringSyvoVio, on each call that gets past the input checks. Convert gives
 * an empty string when there is nothing to look up, and ConvertBack gives 0 when no record
 * matches.
 */
namespace SyvoVio.Utilitarios
{
    using System;
    using System.Linq;

    /// <summary>
    /// Shows "CANC" for a true flag and an empty string otherwise. The bound value must be null or
    /// a boxed bool, because any other type fails the cast with InvalidCastException.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(char), typeof(System.Windows.Media.Brush))]
    public class ConversorSituacaoCancelado : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The null test runs first, so the cast never sees null and null is shown like false.
            if (value != null && ((bool)value))
            {
                return "CANC";
            }

            return "";
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The input is handed back unchanged, so a two-way binding receives the displayed text
            // rather than a bool.
            return value;
        }
    }

    /// <summary>
    /// Colours a true flag DarkGray and anything else, null included, ForestGreen. The same rule
    /// applies: the value must be null or a boxed bool.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(char), typeof(System.Windows.Media.Brush))]
    public class ConversorCorCancelado : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && ((bool)value))
            {
                return System.Windows.Media.Brushes.DarkGray;
            }
            return System.Windows.Media.Brushes.ForestGreen;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Converts a route code into its route number for display, and a typed route number back into
    /// its code. Each conversion runs one lookup on syvovio_rota.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(short), typeof(short))]
    public class ConversorCodigoNumeroRota : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            short codigoRota = 0;
            // The value is parsed from its ToString text, so a boxed int 5 or the string "5" both
            // work. Text outside -32768..32767 fails to parse and, like null or 0, shows as an
            // empty string with no query.
            if (value == null || !short.TryParse(value.ToString(), out codigoRota) || codigoRota == 0)
            {
                return "";
            }

            short numeroRota = 0;

            // The context is created and disposed within each call, so nothing is cached between
            // bindings.
            using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                codigoRota = short.Parse(value.ToString());
                // For example, code 5 on a route whose nume_rota is 12 returns 12, boxed as a
                // short.
                syvovio_rota rota = bancoDados.syvovio_rota.FirstOrDefault(p => p.codi_rota == codigoRota);
                if (rota != null)
                {
                    // nume_rota is nullable, so a route with no number shows 0 rather than an
                    // empty string.
                    numeroRota = rota.nume_rota ?? 0;
                }
            }

            // A missing route also yields a boxed short 0 here, unlike the empty string from the
            // early return.
            return numeroRota;
        }


        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            short numeroRota = 0;
            if (value != null)
            {
                using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                {
                    // The parse result is ignored, so unparsable text leaves 0 and the query then
                    // looks for a route numbered 0.
                    short.TryParse(value.ToString(), out numeroRota);

                    // Rows whose nume_rota is null never match. For example, typing "12" finds
                    // route number 12 and returns its codi_rota, 5.
                    syvovio_rota rota = bancoDados.syvovio_rota.FirstOrDefault(p => p.nume_rota == numeroRota);
                    if (rota != null)
                    {
                        numeroRota = rota.codi_rota;
                    }
                    else
                    {
                        numeroRota = 0;
                    }
                }
            }

            return numeroRota;
        }
    }

    /// <summary>
    /// Same code-to-number mapping as the route converter, applied to syvovio_motorista_taxi. Here
    /// the number column is a non-nullable short.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(short), typeof(short))]
    public class ConversorCodigoNumeroMotorista : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            short codigoMotorista = 0;
            if (value == null || !short.TryParse(value.ToString(), out codigoMotorista) || codigoMotorista == 0)
            {
                return "";
            }

            short numeroMotorista = 0;

            using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                codigoMotorista = short.Parse(value.ToString());
                // Inactive drivers are matched too, so a stored code always shows its number while
                // the row exists.
                syvovio_motorista_taxi motorista_taxi = bancoDados.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigoMotorista);
                if (motorista_taxi != null)
                {
                    numeroMotorista = motorista_taxi.nume_motorista_taxi;
                }
            }

            return numeroMotorista;
        }


        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            short numeroMotorista = 0;
            if (value != null)
            {
                using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                {
                    short.TryParse(value.ToString(), out numeroMotorista);

                    // If several drivers share a number, FirstOrDefault takes whichever row the
                    // database returns first, because no ordering is applied.
                    syvovio_motorista_taxi motorista_taxi = bancoDados.syvovio_motorista_taxi.FirstOrDefault(p => p.nume_motorista_taxi == numeroMotorista);
                    if (motorista_taxi != null)
                    {
                        numeroMotorista = motorista_taxi.codi_motorista_taxi;
                    }
                    else
                    {
                        numeroMotorista = 0;
                    }
                }
            }

            return numeroMotorista;
        }
    }

    /// <summary>
    /// Convert behaves exactly like ConversorCodigoNumeroMotorista. Only ConvertBack differs: it
    /// resolves a typed number to active drivers only.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(short), typeof(short))]
    public class ConversorCodigoNumeroMotoristaAtivo : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            short codigoMotorista = 0;
            if (value == null || !short.TryParse(value.ToString(), out codigoMotorista) || codigoMotorista == 0)
            {
                return "";
            }

            short numeroMotorista = 0;

            using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
            {
                codigoMotorista = short.Parse(value.ToString());
                syvovio_motorista_taxi motorista_taxi = bancoDados.syvovio_motorista_taxi.FirstOrDefault(p => p.codi_motorista_taxi == codigoMotorista);
                if (motorista_taxi != null)
                {
                    numeroMotorista = motorista_taxi.nume_motorista_taxi;
                }
            }

            return numeroMotorista;
        }


        public object ConvertBack(object value, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            short numeroMotorista = 0;
            if (value != null)
            {
                using (var bancoDados = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                {
                    short.TryParse(value.ToString(), out numeroMotorista);

                    // A null esta_inativo counts as active. A number held only by an inactive
                    // driver, say 7, therefore converts back to 0.
                    syvovio_motorista_taxi motorista_taxi =
                        bancoDados.syvovio_motorista_taxi.FirstOrDefault(p =>
                            p.nume_motorista_taxi == numeroMotorista &&
                            (p.esta_inativo == null || p.esta_inativo == false));
                    if (motorista_taxi != null)
                    {
                        numeroMotorista = motorista_taxi.codi_motorista_taxi;
                    }
                    else
                    {
                        numeroMotorista = 0;
                    }
                }
            }

            return numeroMotorista;
        }
    }
}
