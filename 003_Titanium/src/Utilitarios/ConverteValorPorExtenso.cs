using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Valores monetários por extenso em português: 1,10 dá "um real e dez centavos".
    /// </summary>
    public static class ConverteValorPorExtenso
    {
        private static readonly string[] Unidades = { "", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove", "dez", "onze", "doze", "treze", "quatorze", "quinze", "dezesseis", "dezessete", "dezoito", "dezenove" };
        private static readonly string[] Dezenas = { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
        private static readonly string[] Centenas = { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos", "setecentos", "oitocentos", "novecentos" };
        private static readonly string[,] Grupos = { { "", "" }, { "mil", "mil" }, { "milhão", "milhões" }, { "bilhão", "bilhões" }, { "trilhão", "trilhões" } };

        /// <summary>
        /// Escreve o valor (arredondado a centavos) em reais e centavos. Nulo é zero.
        /// </summary>
        public static string MoedaPorExtenso(decimal? valor)
        {
            var total = Math.Round(valor ?? 0, 2);
            var prefixo = total < 0 ? "menos " : "";
            total = Math.Abs(total);
            var reais = (long)Math.Truncate(total);
            var centavos = (int)((total - reais) * 100);

            if (reais == 0 && centavos == 0) return "zero reais";

            var texto = "";
            if (reais > 0)
            {
                // "um milhão de reais", but "um milhão e cem reais".
                texto = NumeroPorExtenso(reais) + (reais >= 1000000 && reais % 1000000 == 0 ? " de" : "") + (reais == 1 ? " real" : " reais");
            }
            if (centavos > 0)
            {
                texto += (texto == "" ? "" : " e ") + NumeroPorExtenso(centavos) + (centavos == 1 ? " centavo" : " centavos");
            }
            return prefixo + texto;
        }

        private static string NumeroPorExtenso(long numero)
        {
            var partes = new List<string>();
            var ultimoGrupo = 0;
            for (var grupo = 0; numero > 0; grupo++, numero /= 1000)
            {
                var valorGrupo = (int)(numero % 1000);
                if (valorGrupo == 0) continue;
                var nome = grupo == 1 && valorGrupo == 1 ? "mil" : (CentenaPorExtenso(valorGrupo) + " " + Grupos[grupo, valorGrupo == 1 ? 0 : 1]).Trim();
                if (partes.Count == 0) ultimoGrupo = valorGrupo;
                partes.Insert(0, nome);
            }
            // The last group is joined with "e" when it is below 100 or a round hundred:
            // "mil e duzentos", "mil e cinco", but "mil duzentos e trinta".
            if (partes.Count > 1 && (ultimoGrupo < 100 || ultimoGrupo % 100 == 0))
            {
                partes[partes.Count - 2] += " e " + partes[partes.Count - 1];
                partes.RemoveAt(partes.Count - 1);
            }
            return string.Join(" ", partes);
        }

        private static string CentenaPorExtenso(int numero)
        {
            if (numero == 100) return "cem";
            var partes = new List<string>();
            if (numero >= 100) partes.Add(Centenas[numero / 100]);
            var resto = numero % 100;
            if (resto >= 20)
            {
                partes.Add(Dezenas[resto / 10]);
                if (resto % 10 > 0) partes.Add(Unidades[resto % 10]);
            }
            else if (resto > 0)
            {
                partes.Add(Unidades[resto]);
            }
            return string.Join(" e ", partes);
        }
    }
}
