/*
 * Fixed two-entry list for the entry or exit choice, keyed by the characters "E" and "S", so
 * callers read chaveCaractere rather than a numeric key.
 */
using System.Collections.Generic;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class EntradaSaidaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public EntradaSaidaItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "E", texto = "ENTRADA" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "S", texto = "SAÍDA" });
        }
    }
}
