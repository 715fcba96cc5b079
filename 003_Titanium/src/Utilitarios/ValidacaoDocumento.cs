using System.Linq;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Dígitos verificadores de CPF, CNPJ, PIS e Inscrição Estadual. Os ValidationRule (ValidaCPF,
    /// ValidaCNPJ, ValidaPIS, ValidaInscricaoEstadual) chamam estes métodos.
    /// </summary>
    public static class ValidacaoDocumento
    {
        public static bool CpfValido(string cpf)
        {
            var d = SoDigitos(cpf);
            if (d.Length != 11 || d.Distinct().Count() == 1) return false;
            return Dv(d, 9, Modulo11(Soma(d, 10, 9, 8, 7, 6, 5, 4, 3, 2)))
                && Dv(d, 10, Modulo11(Soma(d, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2)));
        }

        public static bool CnpjValido(string cnpj)
        {
            var d = SoDigitos(cnpj);
            if (d.Length != 14 || d.Distinct().Count() == 1) return false;
            return Dv(d, 12, Modulo11(Soma(d, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)))
                && Dv(d, 13, Modulo11(Soma(d, 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)));
        }

        public static bool PisValido(string pis)
        {
            var d = SoDigitos(pis);
            if (d.Length != 11 || d.Distinct().Count() == 1) return false;
            return Dv(d, 10, Modulo11(Soma(d, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)));
        }

        /// <summary>
        /// Regras da Inscrição Estadual de cada UF (tamanho, prefixo e dígitos). "ISENTO" é
        /// válido em qualquer UF; uma UF desconhecida não valida nada.
        /// </summary>
        public static bool InscricaoEstadualValida(string inscricao, string uf)
        {
            if (inscricao == null || uf == null) return false;
            if (inscricao.Trim().ToUpper() == "ISENTO") return true;
            var d = SoDigitos(inscricao);
            if (d.Length == 0) return false;

            switch (uf.Trim().ToUpper())
            {
                case "AC":
                case "DF":
                    return d.Length == 13 && d.StartsWith(uf.Trim().ToUpper() == "AC" ? "01" : "07")
                        && Dv(d, 11, Modulo11(Soma(d, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)))
                        && Dv(d, 12, Modulo11(Soma(d, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)));
                case "AL":
                case "RN" when d.Length == 9:
                    return d.Length == 9 && d.StartsWith(uf.Trim().ToUpper() == "AL" ? "24" : "20")
                        && Dv(d, 8, Soma(d, 9, 8, 7, 6, 5, 4, 3, 2) * 10 % 11 % 10);
                case "RN":
                    return d.Length == 10 && d.StartsWith("20") && Dv(d, 9, Soma(d, 10, 9, 8, 7, 6, 5, 4, 3, 2) * 10 % 11 % 10);
                case "AP":
                {
                    if (d.Length != 9 || !d.StartsWith("03")) return false;
                    var numero = int.Parse(d.Substring(0, 8));
                    var p = numero <= 3017000 ? 5 : numero <= 3019022 ? 9 : 0;
                    var dv = 11 - (p + Soma(d, 9, 8, 7, 6, 5, 4, 3, 2)) % 11;
                    return Dv(d, 8, dv == 10 ? 0 : dv == 11 ? (p == 9 ? 1 : 0) : dv);
                }
                case "AM":
                {
                    if (d.Length != 9) return false;
                    var soma = Soma(d, 9, 8, 7, 6, 5, 4, 3, 2);
                    return Dv(d, 8, soma < 11 ? 11 - soma : Modulo11(soma));
                }
                case "BA":
                {
                    if (d.Length != 8 && d.Length != 9) return false;
                    var n = d.Length;
                    // The first digit (the second in 9-digit numbers) picks modulus 10 or 11.
                    var modulo10 = !"679".Contains(d[n - 8]);
                    var pesos = Enumerable.Range(2, n - 1).Reverse().ToArray();
                    var dv2 = Soma(d, pesos.Skip(1).ToArray());
                    dv2 = modulo10 ? (10 - dv2 % 10) % 10 : Modulo11(dv2);
                    var dv1 = Soma(d.Substring(0, n - 2) + dv2, pesos);
                    dv1 = modulo10 ? (10 - dv1 % 10) % 10 : Modulo11(dv1);
                    return Dv(d, n - 2, dv1) && Dv(d, n - 1, dv2);
                }
                case "CE":
                case "ES":
                case "PB":
                case "PI":
                case "SC":
                case "SE":
                    return d.Length == 9 && Dv(d, 8, Modulo11(Soma(d, 9, 8, 7, 6, 5, 4, 3, 2)));
                case "MA":
                case "PA":
                case "MS":
                {
                    var prefixos = uf.Trim().ToUpper() == "MA" ? new[] { "12" } : uf.Trim().ToUpper() == "PA" ? new[] { "15" } : new[] { "28", "50" };
                    return d.Length == 9 && prefixos.Any(d.StartsWith) && Dv(d, 8, Modulo11(Soma(d, 9, 8, 7, 6, 5, 4, 3, 2)));
                }
                case "GO":
                {
                    if (d.Length != 9) return false;
                    var resto = Soma(d, 9, 8, 7, 6, 5, 4, 3, 2) % 11;
                    var numero = int.Parse(d.Substring(0, 8));
                    var dv = resto == 0 ? 0 : resto == 1 ? (numero >= 10103105 && numero <= 10119997 ? 1 : 0) : 11 - resto;
                    return Dv(d, 8, dv);
                }
                case "MT":
                    if (d.Length > 11) return false;
                    d = d.PadLeft(11, '0');
                    return Dv(d, 10, Modulo11(Soma(d, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2)));
                case "MG":
                {
                    if (d.Length != 13) return false;
                    // First digit: the municipality code gets a 0 after it, the 12 digits are
                    // weighted 1,2,1,2... and the digits of the products are added.
                    var base12 = d.Substring(0, 3) + "0" + d.Substring(3, 8);
                    var soma = base12.Select((c, i) => (c - '0') * (i % 2 == 0 ? 1 : 2)).Sum(p => p / 10 + p % 10);
                    return Dv(d, 11, (10 - soma % 10) % 10)
                        && Dv(d, 12, Modulo11(Soma(d, 3, 2, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2)));
                }
                case "PR":
                    return d.Length == 10
                        && Dv(d, 8, Modulo11(Soma(d, 3, 2, 7, 6, 5, 4, 3, 2)))
                        && Dv(d, 9, Modulo11(Soma(d, 4, 3, 2, 7, 6, 5, 4, 3, 2)));
                case "PE":
                    if (d.Length == 14)
                        return Dv(d, 13, (11 - Soma(d, 5, 4, 3, 2, 1, 9, 8, 7, 6, 5, 4, 3, 2) % 11) % 10);
                    return d.Length == 9
                        && Dv(d, 7, Modulo11(Soma(d, 8, 7, 6, 5, 4, 3, 2)))
                        && Dv(d, 8, Modulo11(Soma(d, 9, 8, 7, 6, 5, 4, 3, 2)));
                case "RJ":
                    return d.Length == 8 && Dv(d, 7, Modulo11(Soma(d, 2, 7, 6, 5, 4, 3, 2)));
                case "RS":
                    return d.Length == 10 && Dv(d, 9, Modulo11(Soma(d, 2, 9, 8, 7, 6, 5, 4, 3, 2)));
                case "RO":
                    if (d.Length == 14)
                        return Dv(d, 13, (11 - Soma(d, 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2) % 11) % 10);
                    // Old 9-digit numbers: a 3-digit municipality code, then the weighted part.
                    return d.Length == 9 && Dv(d, 8, (11 - Soma(d.Substring(3), 6, 5, 4, 3, 2) % 11) % 10);
                case "RR":
                    return d.Length == 9 && d.StartsWith("24") && Dv(d, 8, Soma(d, 1, 2, 3, 4, 5, 6, 7, 8) % 9);
                case "SP":
                    if (inscricao.Trim().ToUpper().StartsWith("P"))
                        return d.Length == 12 && Dv(d, 8, Soma(d, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10);
                    return d.Length == 12
                        && Dv(d, 8, Soma(d, 1, 3, 4, 5, 6, 7, 8, 10) % 11 % 10)
                        && Dv(d, 11, Soma(d, 3, 2, 10, 9, 8, 7, 6, 5, 4, 3, 2) % 11 % 10);
                case "TO":
                    // Old 11-digit numbers carry a 2-digit company type (01, 02, 03, 99) that is left out.
                    if (d.Length == 11 && new[] { "01", "02", "03", "99" }.Contains(d.Substring(2, 2)))
                        d = d.Remove(2, 2);
                    return d.Length == 9 && Dv(d, 8, Modulo11(Soma(d, 9, 8, 7, 6, 5, 4, 3, 2)));
            }
            return false;
        }

        private static string SoDigitos(string texto)
        {
            return new string((texto ?? "").Where(char.IsDigit).ToArray());
        }

        private static int Soma(string digitos, params int[] pesos)
        {
            return pesos.Select((p, i) => (digitos[i] - '0') * p).Sum();
        }

        /// <summary>
        /// 11 menos o resto da divisão por 11; restos 0 e 1 dão 0.
        /// </summary>
        private static int Modulo11(int soma)
        {
            var resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        private static bool Dv(string digitos, int posicao, int dv)
        {
            return digitos[posicao] - '0' == dv;
        }
    }
}
