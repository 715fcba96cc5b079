/*
 * Registers two deletion checks in GerenciadorExclusao.RegrasExclusao when constructed, one for
 * relationships and one for transporters. Each check returns an empty string for other item types.
 * For a matching item it queries freight letters through a fresh TitaniumEntidades and returns one
 * line per linked letter with its number and date. An empty result means no letter is linked.
 */
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Movimento.CartaFrete
{
    public class RegraExclusao : RegraExclusaoCreator
    {
        public RegraExclusao()
        {
            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_relacionamento)) return "";

                var itemDoCadastro = itemAVerificar as geral_relacionamento;

                var consulta = "";

                // A new context reads the database rather than entities cached in any open screen;
                // each line ends in a newline, so several linked letters give a multi-line
                // message.
                foreach (var nota in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_carta_frete.Where(p => p.codi_relacionamento == itemDoCadastro.codi_relacionamento).ToList())
                {
                    consulta = consulta + "Relacionamento vinculado à Carta Frete nº " + nota.codi_carta_frete + " de " +
                        nota.data_carta_frete.Value.ToShortDateString() + ".\n";
                }

                return consulta;
            });

            GerenciadorExclusao.RegrasExclusao.Add(itemAVerificar =>
            {
                if (!(itemAVerificar is geral_transportador)) return "";

                var itemDoCadastro = itemAVerificar as geral_transportador;

                var consulta = "";

                // Same pattern as the relationship rule, matching letters on the transporter code
                // instead.
                foreach (var nota in new TitaniumEntidades(Login.ConexaoStringTitanium).geral_carta_frete.Where(p => p.codi_transportador == itemDoCadastro.codi_transportador).ToList())
                {
                    consulta = consulta + "Transportador vinculado à Carta Frete nº " + nota.codi_carta_frete + " de " +
                        nota.data_carta_frete.Value.ToShortDateString() + ".\n";
                }

                return consulta;
            });
        }
    }
}
