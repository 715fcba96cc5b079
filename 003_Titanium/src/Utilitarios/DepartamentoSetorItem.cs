/*
 * Loads all department/sector rows as combo-box items, sorted by name and keyed by their numeric
 * code.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class DepartamentoSetorItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public DepartamentoSetorItem()
        {
            this.ListaItens = new List<ItemCaixaCombinacao>();

            using (TitaniumEntidades entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // The query runs and is copied to a list inside the using block, because the
                // context is disposed right after it.
                foreach (geral_departamento_setor item in entidade.geral_departamento_setor.AsNoTracking().OrderBy(p => p.nome_departamento_setor).ToList())
                {
                    this.ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = item.codi_departamento_setor, texto = item.nome_departamento_setor });
                }
            }
        }
    }
}
