/*
 * Loads every harvest season as a combo-box item, keyed by numeric code and sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class SafraItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public SafraItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The sorted query is enumerated inside the using block, while the context is
                // still open.
                foreach (var item in entidade.farms_safra.OrderBy(p => p.nome_safra))
                {
                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_safra, texto = item.nome_safra });
                }
            }
        }
    }
}
