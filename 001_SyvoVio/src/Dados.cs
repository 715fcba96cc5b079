using System;
using SyvoVio.Componentes_recursos;
using SyvoVio.Componentes_telas.Tela_de_início;
using SyvoVio.Telas.Tela_de_início;
using Titanium.Web.Proxy.Models;

namespace SyvoVio
{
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
