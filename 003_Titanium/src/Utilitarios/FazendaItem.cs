/*
 * Produces combo-box items for farms, sorted by name and keyed by numeric code. The parameterless
 * constructor delegates with no filter and no caption. All rows are loaded, and then the optional
 * caller filter is applied in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class FazendaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public FazendaItem() : this(null, null) { }

        public FazendaItem(Func<farms_fazenda, bool> filtro, string primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var itens = entidade.farms_fazenda.AsNoTracking().ToList();

                // A null filter is replaced by one that accepts every farm.
                filtro ??= _ => true;

                ListaItens = itens.Where(filtro)
                                  .OrderBy(p => p.nome_fazenda)
                                  .Select(k => new ItemCaixaCombinacao
                                  {
                                      chaveNumerica = k.codi_fazenda,
                                      texto = k.nome_fazenda
                                  })
                                  .ToList();

                //*** Adicionando o primeiro choice
                if (!string.IsNullOrEmpty(primeiroItem) && ListaItens.Count > 0)
                {
                    // The caption goes first only when at least one farm remains, so an empty
                    // result stays an empty list.
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }
    }
}
