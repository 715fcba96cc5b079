using System;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Testes de valores vazios, chamados como métodos estáticos ou como extensões.
    /// </summary>
    public static class GerenciadorObjetos
    {
        /// <summary>
        /// Verdadeiro para data nula ou DateTime.MinValue (a data que TryParse deixa ao falhar).
        /// </summary>
        public static bool EstaNullOuMinValue(this DateTime? data)
        {
            return !data.HasValue || data.Value == DateTime.MinValue;
        }

        // An extension receiver gets no nullable conversion, so DateTime needs its own overload.
        public static bool EstaNullOuMinValue(this DateTime data)
        {
            return data == DateTime.MinValue;
        }

        /// <summary>
        /// Verdadeiro para valor nulo ou igual a zero (short?, int?, decimal?...).
        /// </summary>
        public static bool EstaNuloOuZero<T>(this T? valor) where T : struct
        {
            return !valor.HasValue || valor.Value.Equals(default(T));
        }

        public static bool EstaNuloOuZero<T>(this T valor) where T : struct
        {
            return valor.Equals(default(T));
        }

        /// <summary>
        /// Data informada: nem nula nem DateTime.MinValue.
        /// </summary>
        public static bool EstaPreenchido(this DateTime? data)
        {
            return !EstaNullOuMinValue(data);
        }

        public static bool EstaPreenchido(this DateTime data)
        {
            return !EstaNullOuMinValue(data);
        }
    }
}
