/*
 * Lists operational accounts that match a caller filter, ordered by extended code and labelled
 * "code. name". Each item is keyed by the account's number at the chosen hierarchy level, not by
 * its primary key.
 */
using System.Collections.Generic;
using System.Linq;
using Titanium.Controles;
using System;

namespace Titanium.Utilitarios
{
    public class ItensContaOperacional
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public ItensContaOperacional(Func<cash_conta_operacional, bool> filtro, short nivel)
        {
            ListaItens = new List<ItemCaixaCombinacao>();

            using (var entidade = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (var item in entidade.cash_conta_operacional.Where(filtro).OrderBy(p => p.nume_codigo_extendido).ToList())
                {
                    string descricao = "";

                    // Without an extended code the label is just the name. For example, code "1.2"
                    // with name "Vendas" gives "1.2. Vendas", while no code gives "Vendas".
                    if (!string.IsNullOrEmpty(item.nume_codigo_extendido))
                        descricao += item.nume_codigo_extendido + ". ";


                    short codigo = 0;
                    // nivel 1 to 3 read nullable level columns, and those columns must hold a
                    // value. nivel 4 reads a non-nullable column. Any other nivel leaves the key
                    // at 0.
                    if (nivel == 1)
                        codigo = item.nume_nivel_primeiro.Value;
                    else if (nivel == 2)
                        codigo = item.nume_nivel_segundo.Value;
                    else if (nivel == 3)
                        codigo = item.nume_nivel_terceiro.Value;
                    else if (nivel == 4)
                        codigo = item.nume_nivel_quarto;

                    ListaItens.Add(new ItemCaixaCombinacao { chaveNumerica = codigo, texto = descricao + item.nome_conta_operacional });
                }
            }
        }
    }
}
