/*
 * Adds one public, mutable string field to the partial Dados class.
 */
using System;

namespace SyvoVio
{
    public partial class Dados
    {
        #region Declarações

        /// <summary>
        /// Defaults to null until assigned, and any caller may overwrite it.
        /// </summary>
        public String TabelaAtual;
        #endregion
    }
}
