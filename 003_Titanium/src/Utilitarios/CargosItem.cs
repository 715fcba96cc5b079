/*
 * Loads every job position row, sorted by description, into a list of combo-box items keyed by the
 * numeric position code.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class CargosItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public CargosItem()
        {
            this.ListaItens = new List<ItemCaixaCombinacao>();

            using (TitaniumEntidades entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // ToList reads the rows before the context is disposed at the end of the using
                // block, and AsNoTracking skips change tracking because the rows are only read.
                foreach (geral_cargo item in entidade.geral_cargo.AsNoTracking().OrderBy(p => p.desc_cargo).ToList())
                {
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_cargo, texto = item.desc_cargo });
                }
            }
        }
    }
}
