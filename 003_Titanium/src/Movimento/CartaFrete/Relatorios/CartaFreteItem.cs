/*
 * Flattens a geral_carta_frete entity, with its client (geral_relacionamento) and its optional
 * transportador, into public string fields that a freight-letter report can show directly. All
 * formatting is done once, in the constructor: money values are culture-formatted and padded, the
 * net value is also spelled out, tax documents are chosen by person type, and addresses and plates
 * are concatenated. Fields whose source is missing stay null instead of being filled with
 * defaults.
 */
using System;

namespace Titanium.Movimento.CartaFrete.Relatorios
{
    public class CartaFreteItem
    {
        public string CodigoCartaFrete;
        public string DataCartaFrete;
        public string NotaFiscal;
        public string NomeCliente;
        public string NumeCpfCnpj;
        public string NumeRgIe;
        public string TelefoneCliente;
        public string CelularCliente;
        public string EmailCliente;
        public string EnderecoCliente;
        public string BairroCliente;
        public string CidadeUfCliente;
        public string CepCliente;
        public string ProprietarioCaminhao;
        public string ProprietarioCaminhaoCpf;
        public string ProprietarioCaminhaoEndereco;
        public string MotoristaNome;
        public string MotoristaCpf;
        public string MotoristaRg;
        public string PlacaCaminhao;
        public string PlacaCarreta;
        public string MunicipioCaminhao;
        public string ValorFrete;
        public string ValorAdiantamento;
        public string ValorImpostosOutros;
        public string ValorLiquido;
        /// <summary>
        /// This is the only numeric field; the quantity is copied unformatted, so the report
        /// handles its display.
        /// </summary>
        public decimal QtdeCarga;
        public string UnidadeMedidaCarga;
        public string ProdutoCarga;
        public string ValorPorExtenso;


        /// <summary>
        /// Preconditions: data_carta_frete must have a value, because .Value throws
        /// InvalidOperationException when it is null. geral_relacionamento must also be non-null,
        /// because its members are read without a check.
        /// </summary>
        public CartaFreteItem(geral_carta_frete cartaFrete)
        {

            CodigoCartaFrete = cartaFrete.codi_carta_frete.ToString();
            NotaFiscal = cartaFrete.nume_nota_fiscal;
            DataCartaFrete = cartaFrete.data_carta_frete.Value.ToShortDateString();
            // The "c2" format uses the current culture's currency symbol with two decimals.
            // PadLeft(13) right-aligns shorter strings in a 13-character column, but it does not
            // truncate longer ones.
            ValorFrete = string.Format("{0:c2}", cartaFrete.valo_total_frete).PadLeft(13, ' ');
            ValorAdiantamento = string.Format("{0:c2}", cartaFrete.valo_adiantamento).PadLeft(13, ' ');
            ValorImpostosOutros = string.Format("{0:c2}", cartaFrete.valo_impostos_outros).PadLeft(13, ' ');
            // The net value is total + other taxes - advance; for example, 1000 + 50 - 300 gives
            // 750.
            ValorLiquido = string.Format("{0:c2}", (cartaFrete.valo_total_frete + cartaFrete.valo_impostos_outros - cartaFrete.valo_adiantamento)).PadLeft(13, ' ');
            // Spells out the same net value, wrapped in parentheses, for the written-amount line.
            ValorPorExtenso = "(" + Utilitarios.ConverteValorPorExtenso.MoedaPorExtenso(cartaFrete.valo_total_frete + cartaFrete.valo_impostos_outros - cartaFrete.valo_adiantamento) + ")";

            //////Para deixar todas as linhas do ValorPorExtenso na mesma posição
            for (int i = ValorPorExtenso.Length; i < 140; i++)
            {
                ValorPorExtenso = ValorPorExtenso + " ***";
                // Resetting i to the new length, followed by the loop's own i++, makes the loop
                // stop once the text reaches 139 characters. For example, a 30-character text
                // receives 28 " ***" blocks and ends at 142. Text that is already 140 or longer
                // gets no blocks.
                i = ValorPorExtenso.Length;
            }

            QtdeCarga = cartaFrete.qtde_carga;
            UnidadeMedidaCarga = cartaFrete.unid_medida;
            ProdutoCarga = cartaFrete.desc_produto;

            var relacionamento = cartaFrete.geral_relacionamento;
            NomeCliente = relacionamento.nome_razao_social;
            // Type "F" takes CPF and RG, and type "J" takes CNPJ and IE. Any other type, or a null
            // document, leaves NumeCpfCnpj or NumeRgIe null.
            if (relacionamento.tipo_fisica_juridica == "F" && relacionamento.nume_cpf != null)
            {
                NumeCpfCnpj = Utilitarios.TrataString.FormataCpf(relacionamento.nume_cpf, false);
            }
            if (relacionamento.tipo_fisica_juridica == "F" && relacionamento.nume_rg != null)
            {
                NumeRgIe = relacionamento.nume_rg;
            }
            if (relacionamento.tipo_fisica_juridica == "J" && relacionamento.nume_cnpj != null)
            {
                NumeCpfCnpj = Utilitarios.TrataString.FormataCnpj(relacionamento.nume_cnpj, false);
            }
            if (relacionamento.tipo_fisica_juridica == "J" && relacionamento.nume_ie != null)
            {
                NumeRgIe = relacionamento.nume_ie;
            }
            // Primary and secondary phones are trimmed and joined with a space. The mobile keeps a
            // trailing space, and a null number becomes an empty string.
            TelefoneCliente = relacionamento.fone_primario != null ? relacionamento.fone_primario.Trim() + " " : "";
            TelefoneCliente += relacionamento.fone_secundario != null ? relacionamento.fone_secundario.Trim() : "";
            CelularCliente = relacionamento.fone_celular != null ? relacionamento.fone_celular.Trim() + " " : "";
            EmailCliente = relacionamento.mail_relacionamento;
            EnderecoCliente = relacionamento.ende_logradouro;
            // The address is the street, then " Nº <number> " only when a number exists (otherwise
            // a single space), then the complement.
            EnderecoCliente += !string.IsNullOrEmpty(relacionamento.ende_nume) ? " Nº " + relacionamento.ende_nume + " " : " ";
            EnderecoCliente += relacionamento.ende_complemento;
            BairroCliente = relacionamento.ende_bairro;
            // The municipality navigation is read only when this check on codi_municipio fails.
            // Otherwise CidadeUfCliente stays null.
            if (!Titanium.Utilitarios.GerenciadorObjetos.EstaNuloOuZero(relacionamento.codi_municipio))
            {
                CidadeUfCliente = relacionamento.sistema_municipio.nome_municipio.Trim().ToUpper() + " / " +
                                  relacionamento.sistema_municipio.esta_municipio;
            }
            CepCliente = Titanium.Utilitarios.TrataString.FormataCep(relacionamento.ende_cep);

            // Without a transportador, every owner, driver and plate field stays null.
            if (cartaFrete.geral_transportador != null)
            {
                ProprietarioCaminhao = cartaFrete.geral_transportador.nome_proprietario;

                // The owner's CNPJ takes precedence, and the CPF is used only when the CNPJ is
                // empty.
                if (!string.IsNullOrEmpty(cartaFrete.geral_transportador.nume_cnpj_proprietario))
                {
                    ProprietarioCaminhaoCpf = Utilitarios.TrataString.FormataCnpj(cartaFrete.geral_transportador.nume_cnpj_proprietario, false);
                }
                else
                {
                    ProprietarioCaminhaoCpf = Utilitarios.TrataString.FormataCpf(cartaFrete.geral_transportador.nume_cpf_proprietario, false);
                }
                // The owner address is built as street, number and district, followed by the
                // municipality name and "/" with its state. sistema_municipio is dereferenced
                // without a null check.
                ProprietarioCaminhaoEndereco = cartaFrete.geral_transportador.ende_transportador + ", " + cartaFrete.geral_transportador.ende_nume + " - " +
                                               cartaFrete.geral_transportador.ende_bairro;
                ProprietarioCaminhaoEndereco += cartaFrete.geral_transportador.sistema_municipio.nome_municipio;
                ProprietarioCaminhaoEndereco = ProprietarioCaminhaoEndereco +
                                               "/" + cartaFrete.geral_transportador.sistema_municipio.esta_municipio;

                MotoristaNome = cartaFrete.geral_transportador.nome_transportador;
                MotoristaCpf = Utilitarios.TrataString.FormataCpf(cartaFrete.geral_transportador.nume_cpf, false);
                MotoristaRg=cartaFrete.geral_transportador.n_rg_transportador;

                PlacaCaminhao = cartaFrete.plac_veiculo;
                // The trailer plates start as an empty string. Plates 2 and 3 are appended with "
                // / " only when plate 1 is present, so they are ignored when plate 1 is empty.
                PlacaCarreta = "";
                if (!string.IsNullOrEmpty(cartaFrete.plac_carreta1))
                {
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta1))
                    {
                        PlacaCarreta = cartaFrete.plac_carreta1;
                    }
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta2))
                    {
                        PlacaCarreta = PlacaCarreta + " / " + cartaFrete.plac_carreta2;
                    }
                    if (!string.IsNullOrEmpty(cartaFrete.plac_carreta3))
                    {
                        PlacaCarreta = PlacaCarreta + " / " + cartaFrete.plac_carreta3;
                    }
                }
            }

        }


    }
}
