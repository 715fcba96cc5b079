/*
 * Builds combo-box items for species, keyed by numeric code and sorted by name. They come either
 * from every row or from a caller-filtered subset, with an optional caption entry first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class EspecieItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EspecieItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The sorted query is enumerated inside the using block, so the rows are read
                // while the context is still open.
                foreach (var item in entidade.farms_especie.OrderBy(p => p.nome_especie))
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_especie, texto = item.nome_especie });
                }
            }
        }

        public EspecieItem(Func<farms_especie, bool> filtro, string primeiroItem)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Because filtro is a Func, Where switches to in-memory filtering over all fetched
                // rows, and the ordering after it also runs in memory.
                foreach (var item in entidade.farms_especie.Where(filtro).OrderBy(p => p.nome_especie))
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_especie, texto = item.nome_especie });
                }
            }

            //*** Adicionando o primeiro choice
            if (!string.IsNullOrEmpty(primeiroItem))
            {
                // The caption is inserted after the context closes, and it is inserted even when
                // the list is empty.
                ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
            }
        }
    }
}
