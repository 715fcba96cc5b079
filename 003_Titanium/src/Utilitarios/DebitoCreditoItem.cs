/*
 * Fixed two-entry list for the debit or credit choice, keyed by the characters "D" and "C" instead
 * of a numeric code.
 */
using System.Collections.Generic;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class DebitoCreditoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public DebitoCreditoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "D", texto = "DÉBITO" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "C", texto = "CRÉDITO" });
        }
    }
}
