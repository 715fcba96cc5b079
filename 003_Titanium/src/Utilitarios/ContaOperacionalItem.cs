/*
 * Produces combo-box items for operational accounts that have a non-blank name, sorted by name and
 * then by extended code. Every constructor funnels into the two-argument one. The parameterless
 * constructor keeps only accounts whose fourth-level number is above zero, and an optional caption
 * entry can be placed first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    public class ContaOperacionalItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        public ContaOperacionalItem() :
            this(p => p.nume_nivel_quarto > 0, null)
        { }

        public ContaOperacionalItem(Func<cash_conta_operacional, bool> filtro) :
            this(filtro, null)
        { }

        public ContaOperacionalItem(Func<cash_conta_operacional, bool> filtro, string primeiroItem)
        {
            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // All rows are read into memory first, so the caller's Func filter, the blank-name
                // check and the ordering all run in memory.
                var itens = entidade.cash_conta_operacional.AsNoTracking().ToList();

                // A null filter becomes one that accepts every row, so the one-argument
                // constructor and callers may pass null to keep all accounts.
                filtro ??= _ => true;

                ListaItens = itens.Where(filtro)
                                  .Where(p => !string.IsNullOrWhiteSpace(p.nome_conta_operacional))
                                  .OrderBy(p => p.nome_conta_operacional)
                                        .ThenBy(p => p.nume_codigo_extendido)
                                  .Select(k => new ItemCaixaCombinacao
                                  {
                                      chaveNumerica = k.codi_conta_operacional,
                                      texto = k.nome_conta_operacional
                                  })
                                  .ToList();

                //*** Adicionando o primeiro choice
                if (!string.IsNullOrWhiteSpace(primeiroItem))
                {
                    // Added only when primeiroItem has non-whitespace text, and it is added even
                    // when no account matched.
                    ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
                }
            }
        }
    }
}
