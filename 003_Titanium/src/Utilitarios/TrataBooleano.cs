using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Classe que implementa métodos para trabalhar com booleano
    /// </summary>
    public static class TrataBooleano
    {
        /// <summary>
        /// Método que verifica se um valor booleano é verdadeiro
        /// </summary>
        /// <returns>
        /// Retorna true ou false
        /// </returns>
        public static bool EhVerdadeiro(this bool? valor)
        {
            // A null value counts as false, so only an explicit true returns true.
            return valor.HasValue && valor.Value;
        }

    }
}
