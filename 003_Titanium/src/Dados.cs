using System;

namespace Titanium
{
    /// <summary>
    /// Initial data of the Titanium tables; the login window creates it after EstruturaBase has checked the
    /// structures, as it does SyvoVio.Dados.
    /// </summary>
    public partial class Dados
    {
        #region Declarações

        /// <summary>
        /// Public mutable field shared across screens; null until some code assigns it.
        /// </summary>
        public String TabelaAtual;
        #endregion
    }
}
