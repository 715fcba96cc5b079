/*
 * Fixed list of three profit-taxation regimes keyed by the character codes "0" to "2". Here
 * "SIMPLES NACIONAL" has the key "0".
 */
using System.Collections.Generic;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class RegimeTributacaoLucroItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public RegimeTributacaoLucroItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "0", texto = "SIMPLES NACIONAL" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "1", texto = "LUCRO PRESUMIDO" });
            ListaItens.Add(new ItemCaixaCombinacao { chaveCaractere = "2", texto = "LUCRO REAL" });
        }
    }
}
