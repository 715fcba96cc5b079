/*
 * WPF value converters that map between codi_veiculo_taxi and nume_veiculo_taxi by querying
 * syvovio_veiculo_taxi. Each conversion that reaches the lookup opens its own SyvoVioEntidades on
 * Titanium.Login.ConexaoStringSyvoVio and disposes it after one query. The two converters share
 * the same Convert. They differ only in ConvertBack, where the second accepts only vehicles whose
 * data_baixa is null or DateTime.MinValue.
 */
using SyvoVio.Movimento;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using Titanium.Utilitarios;

namespace SyvoVio.Utilitarios
{
    // Código do Taxi para Numero de Taxi
    [ValueConversion(typeof(short), typeof(short))]
    public class ConversorCodigoNumeroTaxi : IValueConverter
    {
        /// <summary>
        /// Returns the matching nume_veiculo_taxi as a short. A null, non-numeric or zero value
        /// returns an empty string without querying, and a code with no vehicle returns 0. Example:
        /// 0 gives "", and 7 with no matching row gives 0.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)  //Codigo->Numero
        {
            short codigoTaxi = 0;
            if ((value != null) && (short.TryParse(value.ToString(), out codigoTaxi)))
            {
                if (codigoTaxi != 0)
                {
                    short numeroTaxi = 0;
                    using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                    {
                        codigoTaxi = short.Parse(value.ToString());
                        syvovio_veiculo_taxi taxi = contexto.syvovio_veiculo_taxi.FirstOrDefault(p => p.codi_veiculo_taxi == codigoTaxi);
                        if (taxi != null)
                        {
                            numeroTaxi = taxi.nume_veiculo_taxi;
                        }
                    }
                    return numeroTaxi;
                }
            }
            return "";
        }

        /// <summary>
        /// Searches by number. A null value skips the query and returns 0. Text that does not parse
        /// leaves numeroTaxi at 0 through TryParse, so the query looks up a vehicle numbered 0 and
        /// returns its code if one exists.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)  //Numero->Código
        {
            short numeroTaxi = 0;
            if (value != null)
            {
                using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                {
                    short.TryParse(value.ToString(), out numeroTaxi);
                    syvovio_veiculo_taxi taxi = contexto.syvovio_veiculo_taxi.FirstOrDefault(p => p.nume_veiculo_taxi == numeroTaxi);
                    if (taxi != null)
                    {
                        numeroTaxi = taxi.codi_veiculo_taxi;
                    }
                    else
                    {
                        numeroTaxi = 0;
                    }
                }
            }
            // When no vehicle matches, zero is returned.
            return numeroTaxi;
        }
    }

    [ValueConversion(typeof(short), typeof(short))]
    public class ConversorCodigoNumeroTaxiAtivo : IValueConverter
    {
        /// <summary>
        /// Same lookup as ConversorCodigoNumeroTaxi.Convert, with no filter on data_baixa, so any
        /// stored code still displays its number.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)  //Codigo->Numero
        {
            short codigoTaxi = 0;
            if ((value != null) && (short.TryParse(value.ToString(), out codigoTaxi)))
            {
                if (codigoTaxi != 0)
                {
                    short numeroTaxi = 0;
                    using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                    {
                        codigoTaxi = short.Parse(value.ToString());
                        syvovio_veiculo_taxi taxi = contexto.syvovio_veiculo_taxi.FirstOrDefault(p => p.codi_veiculo_taxi == codigoTaxi);
                        if (taxi != null)
                        {
                            numeroTaxi = taxi.nume_veiculo_taxi;
                        }
                    }
                    return numeroTaxi;
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)  //Numero->Código
        {

            short numeroTaxi = 0;
            if (value != null)
            {
                using (SyvoVioEntidades contexto = new SyvoVioEntidades(Titanium.Login.ConexaoStringSyvoVio))
                {
                    short.TryParse(value.ToString(), out numeroTaxi);
                    // A number held only by rows whose data_baixa is a real date converts to 0. If
                    // several rows match, FirstOrDefault takes one with no ordering given.
                    syvovio_veiculo_taxi taxi = contexto.syvovio_veiculo_taxi.FirstOrDefault(p => p.nume_veiculo_taxi == numeroTaxi && (p.data_baixa == null || p.data_baixa == DateTime.MinValue));
                    if (taxi != null)
                    {
                        numeroTaxi = taxi.codi_veiculo_taxi;
                    }
                    else
                    {
                        numeroTaxi = 0;
                    }
                }
            }
            return numeroTaxi;
        }
    }

}
