using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Titanium.Controles;
using System.Data.Entity;

namespace Titanium.Utilitarios
{
    public class BancoCaixaItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; private set; }

        /// <summary>
        /// Cria uma lista de itens de com os contas banco/caixa conforme o filtro e primeiro item definidos
        /// </summary>
        public BancoCaixaItem() : this(null, null) { }

        /// <summary>
        /// Cria uma lista de itens de com os cash_ban_cai conforme o filtro e primeiro item definidos
        /// </summary>
        /// <param name="filtro">Expressão booleana que determina o critério de seleção dos itens</param>
        /// <param name="primeiroItem">Nome do primeiro item da lista (Ação, exemplo: 'TODOS')</param>
        public BancoCaixaItem(System.Linq.Expressions.Expression<Func<cash_banco_caixa, bool>> filtro, String primeiroItem) : this(filtro, primeiroItem, null) { }

        /// <summary>
        /// Cria uma lista de itens de com os cash_ban_cai
        /// </summary>
        public BancoCaixaItem(short? excetoConta) : this(null, null, excetoConta) { }

        /// <summary>
        /// Cria uma lista de itens de com os cash_ban_cai conforme o filtro e primeiro item definidos
        /// </summary>
        /// <param name="filtro">Expressão booleana que determina o critério de seleção dos itens</param>
        /// <param name="primeiroItem">Nome do primeiro item da lista (Ação, exemplo: 'TODOS')</param>
        /// <param name="excetoConta">Codigo da conta (cash_banco_caixa) que deve ser omitida</param>
        private BancoCaixaItem(System.Linq.Expressions.Expression<Func<cash_banco_caixa, bool>> filtro, String primeiroItem, short? excetoConta)
        {
            // All public constructors end up here. The filter and the exclusion are both applied
            // in the database, and together they narrow the results.
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var consulta = contexto.cash_banco_caixa.AsNoTracking();
                if (filtro != null)
                {
                    consulta = consulta.Where(filtro);
                }
                if (excetoConta != null)
                {
                    // A null excetoConta adds no condition, so every account passes.
                    consulta = consulta.Where(p => p.codi_banco_caixa != excetoConta);
                }
                // retorna lista de itens para a caixa de seleção
                ListaItens = consulta
                    .OrderBy(p => p.nume_codigo_reduzido)
                    .Select(k => new ItemCaixaCombinacao
                    {
                        chaveNumerica = k.codi_banco_caixa,
                        texto = (k.nume_codigo_reduzido == null ? "" : k.nume_codigo_reduzido + " - ") + k.nome_banco_caixa
                    }).ToList();
                // The action item has key 0 and is placed first. It is added even when no account
                // matches.
                if (!String.IsNullOrEmpty(primeiroItem))
                {
                    ListaItens.Insert(0, new ItemCaixaCombinacao
                    {
                        chaveNumerica = 0,
                        texto = primeiroItem
                    });
                }
            }
        }
    }
}
