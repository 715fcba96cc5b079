using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    public class BombaCombustivelItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// Cria uma lista de itens de com todos as bombas de combustível
        /// </summary>
        public BombaCombustivelItem() : this(null, null) { }

        /// <summary>
        /// Cria uma lista de itens de com as bombas de combustível conforme o filtro e primeiro item definidos
        /// </summary>
        /// <param name="filtro">Expressão booleana que determina o critério de seleção dos itens</param>
        /// <param name="primeiroItem">Nome do primeiro item da lista (Exemplo: 'Todos')</param>
        public BombaCombustivelItem(Func<frota_bomba_combustivel, bool> filtro, String primeiroItem)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The filter is a plain delegate, not an expression, so every pump is loaded and
                // filtered in memory.
                List<frota_bomba_combustivel> listaDados = contexto.frota_bomba_combustivel.AsNoTracking().ToList();
                // With no pumps stored, the result is an empty list and the filter is never
                // called.
                List<ItemCaixaCombinacao> consolidado = (listaDados == null || listaDados.Count == 0) ?
                    new List<ItemCaixaCombinacao>() :
                     listaDados.Where(filtro ?? new Func<frota_bomba_combustivel, bool>(_ => true)).OrderBy(p => p.nome_bomba_combustivel)
                    .Select(k => new ItemCaixaCombinacao { chaveNumerica = k.codi_bomba_combustivel, texto = k.nome_bomba_combustivel }).ToList();

                ListaItens = consolidado;

                // Unlike the other lists, the first item is added only when at least one pump
                // exists. An empty table gives an empty list.
                if (!String.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                {
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }
    }
}
