using System.Text.RegularExpressions;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Verificações de preenchimento de campos.
    /// </summary>
    public static class Preenchimento
    {
        /// <summary>
        /// Um único endereço: usuário@domínio.extensão, sem espaços.
        /// </summary>
        public static bool ValidaEmail(string email)
        {
            return email != null && Regex.IsMatch(email, @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,.]+$");
        }
    }
}
