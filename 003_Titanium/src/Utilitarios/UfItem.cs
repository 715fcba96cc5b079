using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// As 27 UFs para as caixas de combinação (chaveCaractere e texto trazem a sigla) e o exterior.
    /// </summary>
    public class UfItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public UfItem()
        {
            ListaItens = "AC AL AM AP BA CE DF ES GO MA MG MS MT PA PB PE PI PR RJ RN RO RR RS SC SE SP TO"
                .Split(' ').Select(uf => new ItemCaixaCombinacao(uf, 0, uf)).ToList();
            // Abroad (codi_municipio -1): the screens select it by key "EX" or by text "EXTERIOR".
            ListaItens.Add(new ItemCaixaCombinacao("EX", 0, "EXTERIOR"));
        }
    }
}
