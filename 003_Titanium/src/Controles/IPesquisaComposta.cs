using System;

namespace Titanium.Controles
{
    /// <summary>
    /// Janela ou painel de filtros de uma lista (ListaBase.JanelaPesquisaComposta).
    /// </summary>
    public interface IPesquisaComposta
    {
        Func<object, bool> Filtro { get; }

        /// <summary>
        /// Disparado quando o usuário confirma os filtros.
        /// </summary>
        event EventHandler SelecaoSucesso;
    }
}
