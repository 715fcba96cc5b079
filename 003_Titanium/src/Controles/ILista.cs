using System;
using System.Collections.Generic;

namespace Titanium.Controles
{
    /// <summary>
    /// Tela de lista: o UserControl que hospeda a ListaBase e lhe fornece dados, filtro e
    /// permissão.
    /// </summary>
    public interface ILista
    {
        ListaBase ListaBaseTela { get; }

        /// <summary>
        /// Filtro da pesquisa composta, aplicado ao ler a Colecao.
        /// </summary>
        Func<object, bool> Filtro { get; set; }

        IEnumerable<object> Colecao { get; }

        /// <summary>
        /// Permissão (Permissoes) que a lista exige para visualizar, incluir e excluir.
        /// </summary>
        Enum PermissaoTela { get; }

        /// <summary>
        /// Filtro da view: se o item atende ao texto de pesquisa da ListaBase.
        /// </summary>
        bool AplicaPesquisa(object item);
    }
}
