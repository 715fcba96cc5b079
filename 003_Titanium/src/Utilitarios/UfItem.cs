using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// As 27 UFs para as caixas de combinação; chaveCaractere e texto trazem a sigla.
    /// </summary>
    public class UfItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public UfItem()
        {
            ListaItens = "AC AL AM AP BA CE DF ES GO MA MG MS MT PA PB PE PI PR RJ RN RO RR RS SC SE SP TO"
                .Split(' ').Select(uf => new ItemCaixaCombinacao(uf, 0, uf)).ToList();
        }
    }
}
