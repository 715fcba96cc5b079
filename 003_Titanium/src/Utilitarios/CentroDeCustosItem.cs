/*
 * Builds combo-box items for cost centres, each keyed by its numeric code, labelled "reduced
 * code-name" and ordered by the reduced code. One constructor loads every row. The other applies a
 * caller filter and can place a caption entry at the top.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using System;

namespace Titanium.Utilitarios
{
    public class CentroDeCustosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CentroDeCustosItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                entidade.cash_centro_custo.AsNoTracking().OrderBy(p => p.nume_codigo_reduzido).ToList().ForEach(k =>
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = k.codi_centro_custo, texto = k.nume_codigo_reduzido + "-" + k.nome_centro_custo });
                });
            }
        }

        /// <summary>
        /// filtro is a Func, not an expression, so Where runs in memory over all fetched rows
        /// rather than in the database.
        /// </summary>
        public CentroDeCustosItem(Func<cash_centro_custo, bool> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                entidade.cash_centro_custo.Where(filtro).OrderBy(p => p.nume_codigo_reduzido).ToList().ForEach(k =>
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = k.codi_centro_custo, texto = k.nume_codigo_reduzido + "-" + k.nome_centro_custo });
                });

                //*** Adicionando o primeiro choice
                if (!string.IsNullOrEmpty(primeiroItem))
                {
                    // The caption entry goes in even when the filter matched nothing. It is
                    // skipped only when primeiroItem is null or empty.
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }
    }
}
