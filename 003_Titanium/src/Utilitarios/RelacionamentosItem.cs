using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    public class RelacionamentosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// Cria uma lista de itens de com os relacionamentos do estoque conforme o filtro e primeiro item definidos
        /// </summary>
        public RelacionamentosItem() : this(null, null) { }

        /// <summary>
        /// Cria uma lista de itens de com os relacionamentos do estoque conforme o filtro e primeiro item definidos
        /// </summary>
        /// <param name="filtro">Expressão booleana que determina o critério de seleção dos itens</param>
        /// <param name="primeiroItem">Nome do primeiro item da lista (Ação, exemplo: 'TODOS')</param>
        public RelacionamentosItem(System.Linq.Expressions.Expression<Func<geral_relacionamento, bool>> filtro, String primeiroItem)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Entities are read only to build display text, so change tracking is skipped.
                var consulta = contexto.geral_relacionamento.AsNoTracking();
                if (filtro != null)
                {
                    // The filter is an expression, so it runs in the database before the rows are
                    // read.
                    consulta = consulta.Where(filtro);
                }
                // retorna lista de itens para a caixa de seleção
                ListaItens = consulta
                    .OrderBy(p => p.nome_razao_social)
                     .Select(q => new { q.codi_relacionamento, q.nome_razao_social, q.nome_fantasia, q.nume_ie, q.stat_restricao, q.stat_ativo })
                     .ToList()
                    .Select(k =>
                    {
                        // Suffixes always come in this order: inactive mark, trade name, state
                        // registration, credit restriction. For example, "ACME LTDA *INATIVO* /
                        // ACME SHOP 123 (C.R.)".
                        String texto = k.nome_razao_social;
                        if (!k.stat_ativo)
                        {
                            texto += " *INATIVO*";
                        }
                        // The trade name is left out when the corporate name already contains it
                        // once accents are removed. The check is still case-sensitive.
                        if (!String.IsNullOrWhiteSpace(k.nome_fantasia) && !TrataString.RemoveAcentos(k.nome_razao_social, null).Contains(TrataString.RemoveAcentos(k.nome_fantasia, null)))
                        {
                            texto = texto + " / " + k.nome_fantasia;
                        }
                        if (!String.IsNullOrWhiteSpace(k.nume_ie))
                        {
                            texto = texto + " " + k.nume_ie;
                        }
                        if (k.stat_restricao)
                        {
                            texto += " (C.R.)";
                        }
                        return new ItemCaixaCombinacao() { chaveNumerica = k.codi_relacionamento, texto = texto };
                    })
                    .ToList();

                // The action item has key 0 and is inserted after sorting so it stays first. It is
                // added even when no partners match.
                if (!String.IsNullOrEmpty(primeiroItem))
                {
                    ListaItens.Insert(0, new ItemCaixaCombinacao() { chaveNumerica = 0, texto = primeiroItem });
                }
            }
        }
    }
}
