/*
 * Formats, checks and cleans strings, mostly as extension methods: it puts fixed masks on CNPJ,
 * CPF, NF-e access key, CNAE, CEP, plate, phone and IE values, checks dates and EAN check digits,
 * strips accents, formats decimals and scores how alike two strings are. Some methods build on
 * others: FormataTelefone relies on RemoveNaoNumeros and Trunca, and FormataCep relies on Trunca.
 * RemoveAcentos reads the Sem_Acentos table, which TiraAcentos builds once when the type is
 * initialised and which is only read after that. ComparaSemelhanca breaks both inputs into letter
 * pairs through WordLetterPairs, which calls LetterPairs for each word.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Classe que implementa métodos para trabalhar com String
    /// </summary>
    public static class TrataString
    {
        /// <summary>
        /// Método que verifica se a data é valida
        /// </summary>
        /// <param name="value">Objeto a ser ampliado.</param>
        /// <param name="aceitaVazio">Determina se aceita vazio como válido</param>
        /// <param name="aceitaDataFutura">Determina se aceita datas futuras como válido</param>
        /// <returns>
        /// Retorna true ou false
        /// </returns>
        public static bool EhDataValida(this string value, bool aceitaVazio = false, bool aceitaDataFutura = true)
        {
            // "__/__/____" is the only text treated as empty, and only when aceitaVazio is true.
            // Anything else must parse with DateTime.TryParse under the current culture. When
            // future dates are refused, the parsed value is compared with midnight today, so
            // today's date with no time passes but today with a later time fails.
            DateTime data;
            return (aceitaVazio && value == "__/__/____") || (DateTime.TryParse(value, out data) && (aceitaDataFutura || data <= DateTime.Today));
        }

        /// <summary>
        /// Método que fornece parcial de uma string
        /// </summary>
        /// <param name="value">Objeto a ser ampliado</param>
        /// <param name="maxChars">Número de caracteres a serem cortados</param> 
        /// <returns>
        /// Retorna a string em parte
        /// </returns>
        public static string Trunca(this string value, int maxChars)
        {
            // Null and empty input come back unchanged, and so do strings no longer than maxChars;
            // for example "abcdef".Trunca(3) gives "abc". A negative maxChars with non-empty input
            // reaches Substring, which throws ArgumentOutOfRangeException.
            if (!String.IsNullOrEmpty(value) && (value.Length > maxChars))
            {
                return value.Substring(0, maxChars);
            }
            return value;
        }

        /// <summary>
        /// Método que converte um codigo ASCII em caracter
        /// </summary>
        /// <param name="CharCode">Valor numérico do caracter</param>
        /// <returns>Retorna o caracter convertido</returns>
        public static string Chr(int CharCode)
        {
            // A code above 255 can't be held in the single byte built below, so it is rejected
            // before the cast.
            if ((CharCode > 255))
            {

                throw new ArgumentOutOfRangeException("CharCode", CharCode, "CharCode must be between 0 and 255.");
            }
            // Encoding.Default decodes the byte, so for codes above 127 the character returned
            // depends on the default encoding of the running platform.
            Encoding encoding = Encoding.Default;
            byte[] arr = { (byte)CharCode };
            return encoding.GetString(arr);
        }

        /// <summary>
        /// Método para remover tudo que não é número de uma string
        /// </summary>
        /// <param name="input">Texto a ser limpo</param>
        /// <returns>Retorna somente números</returns>
        public static string RemoveNaoNumeros(this string input)
        {
            // Null or empty input gives "" and never null, which lets FormataTelefone call string
            // methods on the result with no null check.
            if (String.IsNullOrEmpty(input))
            {
                return "";
            }
            input = input.Trim();
            var temp = "";
            var cont = 0;
            foreach (char c in input)
            {
                // Char.IsDigit accepts every Unicode decimal digit, not only 0–9, so digits from
                // other scripts are kept as well. For example " (65) 3322-1100 " gives
                // "6533221100".
                if (Char.IsDigit(c))
                {
                    temp += input.Substring(cont, 1);
                }
                cont++;
            }
            return temp;
        }

        /// <summary>
        /// Método para converter para hexa
        /// </summary>
        /// <param name="input">Texto a ser convertido</param>
        /// <returns>Retorna</returns>
        public static string ParaHexa(this string input)
        {
            // Null or empty input gives "".
            if (String.IsNullOrEmpty(input))
            {
                return "";
            }

            char[] values = input.ToCharArray();
            string vStr = "";
            foreach (char letter in values)
            {
                // Get the integral value of the character.
                int value = Convert.ToInt32(letter);
                // Convert the decimal value to a hexadecimal value in string form.
                String hexOutput = String.Format("{0:X}", value);

                // Each code is written in uppercase hex with no padding and no separator, so "\nA"
                // gives "A" + "41" = "A41". Because of this the output can't be cut back into
                // characters by fixed width.
                vStr += hexOutput;
            }
            return vStr;

        }

        /// <summary>
        /// Array com caracteres
        /// </summary>
        private static readonly char[] Sem_Acentos = TiraAcentos();

        /// <summary>
        /// Método para remover caracteres especiais e acentos de uma string
        /// </summary>
        /// <param name="input">Texto a ser tratado</param>
        /// <param name="caracterExcecao">Caracter que deve ser preservado</param>
        /// <returns>Retorna letras e números sem caracteres especiais</returns>
        public static string RemoveAcentos(this string input, string caracterExcecao = null)
        {
            // Null or empty input gives "" rather than null.
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }
            input = input.Trim();

            // FormD splits an accented letter into its base letter followed by combining marks.
            // The loop drops every NonSpacingMark, and the result is recomposed with FormC, so
            // those accents are gone before the table lookup below.
            var normalizedString = input.Normalize(NormalizationForm.FormD);

            var test = normalizedString.Length;
            var stringBuilder = new StringBuilder();

            for (var i = 0; i < test; i++)
            {
                var c = normalizedString[i];

                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            input = stringBuilder.ToString().Normalize(NormalizationForm.FormC);
            input = input.Trim();
            // If the input held only marks and whitespace, nothing is left after trimming and the
            // empty string returns here.
            if (String.IsNullOrEmpty(input))
            {
                return input;
            }

            // Null characters are deleted outright instead of becoming the space that the
            // control-character rule below would produce.
            input = input.Replace("\0", "");

            // When an exception other than "\n" is given, line breaks become two spaces here. With
            // no exception they are left to the loop, which maps them to a single space.
            if (!String.IsNullOrEmpty(caracterExcecao))
            {
                if (caracterExcecao != "\n")
                {
                    input = input.Replace("\n", "  ").Trim();
                }
            }

            var vStr = new StringBuilder();
            for (int t = 0; t < input.Length; t++)
            {
                var itemInput = Convert.ToInt32(input[t]);

                // Only the exception value "\n" changes the loop. Codes below 36 and code 39 still
                // become a space, but line feed (10) is kept. Carriage return (13) is below 36, so
                // "a\r\nb" gives "a \nb".
                if ((!String.IsNullOrEmpty(caracterExcecao)) && caracterExcecao == "\n")
                {
                    if ((itemInput < 36 || itemInput == 39) && (itemInput != 10))
                    {
                        vStr.Append(' ');
                        continue;
                    }
                    if (itemInput == 10)
                    {
                        vStr.Append('\n');
                        continue;
                    }
                }

                // The code of each character decides its output. Below 36 and 39 give a space.
                // 127–160 are dropped. Any other code below 255 is looked up in Sem_Acentos. Codes
                // of 255 and above are matched against the literal sets further down.
                if (itemInput < 36 || itemInput == 39)
                {
                    vStr.Append(' ');
                }
                else if ((itemInput > 126) && (itemInput < 161))
                {
                    vStr.Append("");
                }
                else if (itemInput < 255)
                {
                    // itemInput is below 255 on this branch, so the character used as an index
                    // always falls inside the 256-slot table. Most ASCII slots return their own
                    // character; the slots that TiraAcentos overwrote return the replacement.
                    vStr.Append(Sem_Acentos[input[t]]);
                }
                else if (itemInput > 254)
                {
                    // A character at 255 or above that appears in none of these literal sets
                    // becomes a space.
                    if ("‡€".Contains(input[t].ToString()))
                    {
                        vStr.Append('C');
                    }
                    else if ("ã".Contains(input[t].ToString()))
                    {
                        vStr.Append('A');
                    }
                    else if ("�".Contains(input[t].ToString()))
                    {
                        vStr.Append('a');
                    }
                    else if ("å".Contains(input[t].ToString()))
                    {
                        vStr.Append('O');
                    }
                    else if ("ø¢".Contains(input[t].ToString()))
                    {
                        vStr.Append('o');
                    }
                    else
                    {
                        vStr.Append(' ');
                    }
                }
            }
            // The final Trim removes spaces that the mapping created at either end, for example
            // when the first character maps to ' ' in the table.
            return vStr.ToString().Trim();
        }

        /// <summary>
        /// Método para tratar os acentos
        /// </summary>
        /// <returns>Retorna arry de chars</returns>
        private static char[] TiraAcentos()
        {
            // Builds the 256-slot table for RemoveAcentos: each slot starts as its own character
            // (slot n holds (char)n), then chosen slots are overwritten. The order of the
            // assignments matters, because later lines copy values from slots that must not have
            // been changed yet.
            var semAcentos = new char[256];

            for (int coutINdex = 0; coutINdex < 256; coutINdex++)
            {
                semAcentos[coutINdex] = (char)coutINdex;
            }
            // A chained assignment runs right to left, so every slot on the line gets the value of
            // the rightmost slot. That slot still holds its own character: slot 97 holds 'a', so
            // slots 224–228 all become 'a'.
            semAcentos[225] = semAcentos[224] = semAcentos[227] = semAcentos[226] = semAcentos[228] = semAcentos[97];
            semAcentos[193] = semAcentos[192] = semAcentos[195] = semAcentos[194] = semAcentos[196] = semAcentos[65];
            // Slot 38 is set in this chain and set again to 'e' further down. Both give 'e',
            // because slot 101 still holds (char)101 at this point.
            semAcentos[233] = semAcentos[232] = semAcentos[234] = semAcentos[235] = semAcentos[38] = semAcentos[101];
            semAcentos[201] = semAcentos[200] = semAcentos[202] = semAcentos[203] = semAcentos[69];
            semAcentos[237] = semAcentos[236] = semAcentos[238] = semAcentos[239] = semAcentos[105];
            semAcentos[205] = semAcentos[204] = semAcentos[206] = semAcentos[207] = semAcentos[73];
            semAcentos[243] = semAcentos[242] = semAcentos[244] = semAcentos[245] = semAcentos[246] = semAcentos[111];
            semAcentos[211] = semAcentos[210] = semAcentos[212] = semAcentos[213] = semAcentos[214] = semAcentos[79];
            semAcentos[250] = semAcentos[249] = semAcentos[251] = semAcentos[252] = semAcentos[117];
            semAcentos[218] = semAcentos[217] = semAcentos[219] = semAcentos[220] = semAcentos[85];
            semAcentos[231] = 'c';
            semAcentos[199] = 'C';
            semAcentos[241] = 'n';
            semAcentos[209] = 'N';
            semAcentos[255] = semAcentos[253] = semAcentos[121];
            semAcentos[221] = 'Y';
            semAcentos[38] = 'e';

            // Slots 111 and 97 were never overwritten above, so these entries receive 'o' and 'a'.
            semAcentos[186] = semAcentos[176] = semAcentos[248] = semAcentos[111];
            semAcentos[170] = semAcentos[166] = semAcentos[97];
            // These slots map to the plain digit characters '1', '2' and '3'.
            semAcentos[185] = '1';
            semAcentos[178] = '2';
            semAcentos[179] = '3';

            // Each slot listed here maps to a space, so RemoveAcentos writes a space wherever such
            // a character reaches the table lookup.
            semAcentos[62] = semAcentos[60] = semAcentos[93] = semAcentos[91] = semAcentos[95] = semAcentos[39] = semAcentos[180] = semAcentos[96] = semAcentos[126] = semAcentos[94] = semAcentos[63] = ' ';
            semAcentos[167] = semAcentos[163] = semAcentos[162] = ' ';

            return semAcentos;
        }

        /// <summary>
        /// Método para trata o sequenciamento de espaços
        /// </summary>
        /// <param name="text">Texto a ser tratado</param>
        /// <param name="preserveAcronyms">Determina se as siglas são preservadas</param>
        /// <returns>Retorna letras e números sem caracteres especiais</returns>
        public static string AdicionaEspacos(this string text, bool preserveAcronyms)
        {
            // Null or empty input gives string.Empty. This guard also keeps text[0] below from
            // running on an empty string.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // The first character is copied as is. Every later one is compared with its neighbours
            // to decide whether a space goes in front of it.
            var newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);

            for (var i = 1; i < text.Length; i++)
            {
                var isFirstLetterIsUpper = char.IsUpper(text[i]);

                // A space goes before an uppercase letter that follows a lowercase letter, digit
                // or other non-space character. For example "MeuCPFNovo" gets a space before "C".
                if (isFirstLetterIsUpper && (text[i - 1] != ' ' && !char.IsUpper(text[i - 1])))
                {
                    newText.Append(' ');
                }

                if (isFirstLetterIsUpper && (text[i - 1] != ' ' && char.IsUpper(text[i - 1])))
                {
                    // Inside a run of capitals, a space goes in only when preserveAcronyms is true
                    // and the next character is not uppercase. So "MeuCPFNovo" gives "Meu CPF
                    // Novo" when true and "Meu CPFNovo" when false.
                    if ((preserveAcronyms && char.IsUpper(text[i - 1]) && i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                    {
                        newText.Append(' ');
                    }
                }

                newText.Append(text[i]);
            }
            return newText.ToString();
        }

        /// <summary>
        /// Método para tratar o formato do cnpj
        /// </summary>
        /// <param name="input">Texto a ser tratado</param>
        /// <param name="validar">Determina se o CNPJ é validado</param>
        /// <returns>Retorna CNPJ formatado ou provoca um FormatException caso não seja válido</returns>
        public static string FormataCnpj(this string input, bool validar = false)
        {
            // With validar true this empty check is skipped, so an empty string goes on and comes
            // back unchanged at the length check.
            if (!validar && string.IsNullOrEmpty(input))
            {
                return "";
            }

            input = input.Trim();

            // Count() here is the character count. Any length other than 14 returns the trimmed
            // input unformatted, and it is not validated even when validar is true.
            if (input.Count() != 14)
            {
                return input;
            }

            // The outcome of ValidaCNPJ.Validate is compared with ValidationResult.ValidResult.
            // Any other result throws FormatException, so the mask is applied only to values that
            // pass.
            if (validar && new ValidaCNPJ().Validate(input, CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
            {
                throw new FormatException("CNPJ Inválido.");
            }

            // Example: "12345678000195" gives "12.345.678/0001-95".
            return string.Concat(input.Substring(0, 2), ".", input.Substring(2, 3), ".", input.Substring(5, 3), "/", input.Substring(8, 4), "-", input.Substring(12, 2));
        }

        /// <summary>
        /// Método que formata a chave de acesso do XML de NF-e
        /// </summary>
        /// <param name="input">Chave de acesso da NF-e</param>
        /// <returns>Chave de acesso formatada</returns>
        public static string FormataChaveDeAcesso(this string input)
        {
            // Null, empty or fewer than 44 characters comes back unchanged. The length is checked
            // before trimming.
            if (string.IsNullOrEmpty(input) || input.Length < 44)
            {
                return input;
            }

            input = input.Trim();

            // Eleven groups of four joined by dots, and anything after the 44th character is
            // dropped. "12345678901234567890123456789012345678901234" gives
            // "1234.5678.9012.3456.7890.1234.5678.9012.3456.7890.1234".
            return input.Substring(0, 4) + "." +
                   input.Substring(4, 4) + "." +
                   input.Substring(8, 4) + "." +
                   input.Substring(12, 4) + "." +
                   input.Substring(16, 4) + "." +
                   input.Substring(20, 4) + "." +
                   input.Substring(24, 4) + "." +
                   input.Substring(28, 4) + "." +
                   input.Substring(32, 4) + "." +
                   input.Substring(36, 4) + "." +
                   input.Substring(40, 4);
        }

        /// <summary>
        /// Método que formata o CPF
        /// </summary>
        /// <param name="input">CPF</param>
        /// <param name="validar">Determina se o CPF é validado</param>
        /// <returns>CPF formatado</returns>
        public static string FormataCpf(this string input, bool validar = false)
        {
            // As in FormataCnpj, validar true skips this empty check, so an empty string is
            // returned by the length check instead.
            if (!validar && string.IsNullOrEmpty(input))
            {
                return "";
            }

            input = input.Trim();

            input = input.Trim();

            // Any length other than 11 returns the trimmed input with no mask and no validation.
            if (input.Count() != 11)
            {
                return input.Trim();
            }


            // The outcome of ValidaCPF.Validate must equal ValidationResult.ValidResult. Any other
            // result throws FormatException.
            if (validar && new ValidaCPF().Validate(input, CultureInfo.CurrentCulture) != ValidationResult.ValidResult)
            {
                throw new FormatException("CPF Inválido.");
            }

            // Example: "12345678901" gives "123.456.789-01".
            return string.Concat(input.Substring(0, 3), ".", input.Substring(3, 3), ".", input.Substring(6, 3), "-", input.Substring(9, 2));
        }

        /// <summary>
        /// Método que formata o CNAE
        /// </summary>
        /// <param name="input">CNAE</param>
        /// <returns>CNAE formatado</returns>
        public static string FormataCnae(this string input)
        {
            // Null or empty input gives "".
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            // Zeros are added on the left up to 7 characters, so "620150" becomes "0620150" and is
            // formatted as "0620-1/50", while "6201501" gives "6201-5/01". Characters after the
            // seventh are dropped.
            input = input.Trim().PadLeft(7, '0');

            return input.Substring(0, 4) + "-" +
                   input.Substring(4, 1) + "/" +
                   input.Substring(5, 2);
        }

        /// <summary>
        /// Método que formata o CEP
        /// </summary>
        /// <param name="input">CEP</param>
        /// <returns>Cep formatado</returns>
        public static string FormataCep(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            // Built in stages from the input length. "78000000" gives "78." then "000-" then
            // "000", for "78.000-000". Input of 4 to 7 characters ends with "-" and no last group,
            // for example "12345" gives "12.345-".
            input = input.Trim();

            var formatado = input.Trunca(2) + ".";
            if (input.Length > 3)
            {
                formatado += input.Substring(2).Trunca(3) + "-";
            }
            if (input.Length > 7)
            {
                formatado += input.Substring(5, 3);
            }
            return formatado;
        }

        /// <summary>
        /// Método que formata a placa do veiculo
        /// </summary>
        /// <param name="input">Placa</param>
        /// <returns>Placa formatada</returns>
        public static string FormataPlacaVeiculo(this string input)
        {
            // Null or empty input gives "".
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            input = input.Trim();

            // The trimmed input needs at least 3 characters for this Substring. "ABC1234" gives
            // "ABC-1234", and exactly "ABC" gives "ABC-".
            var formatado = input.Substring(0, 3) + "-";
            if (input.Length > 3)
            {
                formatado += input.Substring(3, input.Length - 3);
            }

            return formatado;
        }

        /// <summary>
        /// Método que formata o telefone
        /// </summary>
        /// <param name="input">Telefone</param>
        /// <returns>Telefone formatado</returns>
        public static string FormataTelefone(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            // The original input is kept as the fallback result; the mask is built only from its
            // digits.
            string formatado = input;
            var telefone = RemoveNaoNumeros(input);

            while (telefone.StartsWith("0"))
            {
                // Leading zeros are stripped before the length is counted, so "065 3322-1100"
                // gives the digits "6533221100".
                telefone = telefone.Remove(0, 1);
            }

            // At most 11 digits are used, and any extra digits at the end are dropped.
            telefone = Trunca(telefone, 11);
            // With fewer than 8 digits left, the untouched original text is returned.
            if (telefone.Length < 8)
            {
                return input;
            }

            if (telefone.Length == 8)
            {
                formatado = telefone.Substring(0, 4) + "-" + telefone.Substring(4, 4);
            }

            // Nine digits get the 5-4 mask only when they start with 9, for example "912345678"
            // gives "91234-5678". Nine digits starting with anything else keep the original input.
            if (telefone.Length == 9 && telefone.Substring(0, 1) == "9")
            {
                formatado = telefone.Substring(0, 5) + "-" + telefone.Substring(5, 4);
            }
            else if (telefone.Length == 10)
            {
                // Example: "6533221100" gives "(65)3322-1100".
                formatado = "(" + telefone.Substring(0, 2) + ")" + telefone.Substring(2, 4) + "-" + telefone.Substring(6, 4);
            }
            else if (telefone.Length == 11 && telefone.Substring(2, 1) == "9")
            {
                // Eleven digits whose third digit is 9 get a five-digit middle group. For example
                // "65999887766" gives "(65)99988-7766".
                formatado = "(" + telefone.Substring(0, 2) + ")" + telefone.Substring(2, 5) + "-" + telefone.Substring(7, 4);
            }
            else if (telefone.Length == 11)
            {
                // Other 11-digit values use only the first ten digits, so "65333221100" gives
                // "(65)3332-2110".
                formatado = "(" + telefone.Substring(0, 2) + ")" + telefone.Substring(2, 4) + "-" + telefone.Substring(6, 4);
            }

            return formatado;
        }

        /// <summary>
        /// Método que formata a inscrição estadual
        /// </summary>
        /// <param name="input">Inscrição</param>
        /// <param name="validar">Determina se a inscrição é validada</param>
        /// <returns>Inscrição formatada</returns>
        public static string FormataIeMt(this string input, bool validar)
        {
            if (string.IsNullOrEmpty(input))
            {
                return "";
            }

            // Dots, commas, hyphens and spaces are removed, so only the length of what remains
            // selects the mask below.
            input = input.Replace(".", "").Replace(",", "").Replace("-", "").Replace(" ", "").Trim();

            if (validar)
            {
                throw new FormatException("IE-MT Inválida.");
            }

            // Nine characters: "131234567" gives "13.123.456-7". Ten characters: "1312345678"
            // gives "131.234.567-8". Any other length is returned without separators.
            if (input.Length == 9)
            {
                return input.Substring(0, 2) + "." + input.Substring(2, 3) + "." + input.Substring(5, 3) + "-" + input.Substring(8, 1);
            }

            if (input.Length == 10)
            {
                return input.Substring(0, 3) + "." + input.Substring(3, 3) + "." + input.Substring(6, 3) + "-" + input.Substring(9, 1);
            }

            return input;
        }

        /// <summary>
        /// Método que converte a String para caixa alta
        /// </summary>
        /// <param name="phrase">String</param>
        /// <param name="cases">Tipo de caixa</param>
        /// <returns>String tratada</returns>
        public static string ConverterCaixa(string phrase, Caixa cases)
        {
            // The space, hyphen and dot separators are dropped from the output. Consecutive
            // separators give empty pieces, and those add nothing.
            var splittedPhrase = phrase.Split(' ', '-', '.');
            var sb = new StringBuilder();

            if (cases == Caixa.CamelCase)
            {
                // For CamelCase the first piece is lowercased whole and then blanked, so the loop
                // below appends nothing more for it.
                sb.Append(splittedPhrase[0].ToLower());
                splittedPhrase[0] = string.Empty;
            }
            else if (cases == Caixa.PascalCase)
            {
                sb = new StringBuilder();
            }

            foreach (String s in splittedPhrase)
            {
                var aux = s.ToCharArray();
                if (aux.Length > 0)
                {
                    // Only the first character of each piece is uppercased, using the current
                    // culture, and the rest keeps its case. "nota fiscal-eletronica" gives
                    // "NotaFiscalEletronica" in PascalCase and "notaFiscalEletronica" in
                    // CamelCase.
                    aux[0] = (new string(aux[0], 1)).ToUpper().ToCharArray()[0];
                }

                sb.Append(new string(aux));
            }
            return (sb.ToString());
        }

        /// <summary>
        /// Tipo de caixa
        /// </summary>
        public enum Caixa
        {
            /// <summary>
            /// Pascal Case
            /// </summary>
            PascalCase,
            /// <summary>
            /// Camel Case
            /// </summary>
            CamelCase
        }

        /// <summary>
        /// Método que formata o número decimal
        /// </summary>
        /// <param name="valor">Número decimal</param>
        /// <param name="casasMax">Número de decimais</param>
        /// <param name="casasMin">Número mínimo de decimais</param>
        /// <returns>Número decimal tratado</returns>
        public static string FormataDecimais(this decimal valor, int casasMax = 9, int casasMin = 9)
        {
            // Starts as a whole number with group separators. The separator characters come from
            // the current culture, as they do for every format below.
            var resultado = string.Format("{0:###,###,###,##0}", valor);

            if (casasMax == 0)
            {
                return resultado;
            }

            // && binds tighter than ||, so each later condition reads as (digits remain beyond N
            // places and casasMax is 9) or (casasMax equals that branch's place count). With the
            // default 9 the smallest place count that holds the fraction is chosen, capped at 7.
            // For example 1.25 passes the checks at 6 to 2 places and first differs at
            // Math.Round(1.25, 1), so it gets two places.
            if (casasMax > 9)
            {

                // Above 9, the standard "n" format with exactly casasMax places is used.
                resultado = string.Format("{0:n" + casasMax + "}", valor);
            }
            else if (((valor - (Math.Round(valor, 6))) != 0) && casasMax == 9 || casasMax == 7)
            {
                resultado = string.Format("{0:###,###,###,##0.0000000}", valor);
            }
            else if (((valor - (Math.Round(valor, 5))) != 0) && casasMax == 9 || casasMax == 6)
            {
                resultado = string.Format("{0:###,###,###,##0.000000}", valor);
            }
            else if (((valor - (Math.Round(valor, 4))) != 0) && casasMax == 9 || casasMax == 5)
            {
                resultado = string.Format("{0:###,###,###,##0.00000}", valor);
            }
            else if (((valor - (Math.Round(valor, 3))) != 0) && casasMax == 9 || casasMax == 4)
            {
                resultado = string.Format("{0:###,###,###,##0.0000}", valor);
            }
            else if (((valor - (Math.Round(valor, 2))) != 0) && casasMax == 9 || casasMax == 3)
            {
                resultado = string.Format("{0:###,###,###,##0.000}", valor);
            }
            else if (((valor - (Math.Round(valor, 1))) != 0) && casasMax == 9 || casasMax == 2)
            {
                resultado = string.Format("{0:###,###,###,##0.00}", valor);
            }
            else if (((valor - (Math.Round(valor, 0))) != 0) && casasMax == 9 || casasMax == 1)
            {
                resultado = string.Format("{0:###,###,###,##0.0}", valor);

                // A value needing one place is widened to two when casasMin is 2, so 1.5 shows as
                // 1.50 with the culture's separators.
                if (casasMin == 2)
                {
                    resultado = string.Format("{0:###,###,###,##0.00}", valor);
                }
            }
            else if (((valor - (Math.Round(valor, 0))) == 0) && casasMax == 9)
            {
                // A whole value with casasMax 9 shows no decimals unless casasMin is 1 or 2.
                resultado = string.Format("{0:###,###,###,##0}", valor);

                if (casasMin == 2)
                {
                    resultado = string.Format("{0:###,###,###,##0.00}", valor);
                }
                else if (casasMin == 1)
                {
                    resultado = string.Format("{0:###,###,###,##0.0}", valor);
                }
            }
            else
            {
                // This branch is reached only when casasMax is 8 or negative; here casasMin alone
                // sets the places. A casasMin outside 0–7 leaves the whole-number text from the
                // start.
                if (casasMin == 7)
                {
                    resultado = string.Format("{0:###,###,###,##0.0000000}", valor);
                }
                else if (casasMin == 6)
                {
                    resultado = string.Format("{0:###,###,###,##0.000000}", valor);
                }
                else if (casasMin == 5)
                {
                    resultado = string.Format("{0:###,###,###,##0.00000}", valor);
                }
                else if (casasMin == 4)
                {
                    resultado = string.Format("{0:###,###,###,##0.0000}", valor);
                }
                else if (casasMin == 3)
                {
                    resultado = string.Format("{0:###,###,###,##0.000}", valor);
                }
                else if (casasMin == 2)
                {
                    resultado = string.Format("{0:###,###,###,##0.00}", valor);
                }
                else if (casasMin == 1)
                {
                    resultado = string.Format("{0:###,###,###,##0.0}", valor);
                }
                else if (casasMin == 0)
                {
                    resultado = string.Format("{0:###,###,###,##0}", valor);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Método que verifica se o EAN é válido
        /// </summary>
        /// <param name="codigoBarras">Código do produto para verificar</param>
        /// <returns>True se for válido ou false se não</returns>
        public static bool VerificaDigitoEan(this string codigoBarras)
        {
            // Null or empty input is never valid.
            if (String.IsNullOrEmpty(codigoBarras))
            {
                return false;
            }

            var codigo = codigoBarras;

            // Only lengths of 8, 12 or 13 are checked. Any other length returns false with no
            // digit check.
            if (codigo.Count() != 8 && codigo.Count() != 12 && codigo.Count() != 13)
            {
                return false;
            }

            var valido = false;

            if (codigo.Count() == 8 || codigo.Count() == 12 || codigo.Count() == 13)
            {
                // Leading zeros bring 8- and 12-digit codes up to 13, and they add nothing to the
                // weighted sum. A non-digit character makes int.Parse throw FormatException.
                var codigoEan = codigo.PadLeft(13, '0');
                int somaPar = 0;
                // The first 12 digits are weighted 1, 3, 1, 3… by position. For "7891000100103"
                // the sum is 7+24+9+3+0+0+0+3+0+0+1+0 = 47.
                for (int i = 1; i < 13; i++)
                {
                    int indexCod = int.Parse(codigoEan.Substring(i - 1, 1));

                    if (i == 1)
                    {
                        indexCod *= 1;
                    }
                    else
                    {
                        indexCod *= (i % 2 == 0) ? 3 : 1;
                    }

                    somaPar += indexCod;
                }

                // The largest possible sum is 216, so after padding to 5 characters the character
                // at index 4 is always the units digit. For a sum of 47 it is 7.
                var strvlr = somaPar.ToString().PadLeft(5, '0');

                // The check digit is 10 minus that units digit, and 10 becomes 0. For 47 the digit
                // is 3, which matches the last character of "7891000100103", so the code is valid.
                var digito = (10 - int.Parse(strvlr.Substring(4, 1)));

                if (digito == 10)
                {
                    digito = 0;
                }

                valido = digito.ToString() == codigoEan.Substring(12, 1);
            }

            return valido;
        }

        /// <summary>
        /// Metodo que calcula a similaridade entre duas strings
        /// </summary>
        /// <param name="str1">String 1</param>
        /// <param name="str2">String 2</param>
        /// <returns>Percentual de similaridade</returns>
        public static double ComparaSemelhanca(string str1, string str2)
        {
            // If either string is null or empty the score is 0.
            if (string.IsNullOrEmpty(str1) || string.IsNullOrEmpty(str2))
            {
                return 0.0;
            }
            var pairs1 = WordLetterPairs(str1.ToUpper());
            var pairs2 = WordLetterPairs(str2.ToUpper());

            var intersection = 0;
            // The union is the total number of pairs on both sides, counted before any pair is
            // removed below.
            var union = pairs1.Count + pairs2.Count;

            for (int i = 0; i < pairs1.Count; i++)
            {
                for (int j = 0; j < pairs2.Count; j++)
                {
                    if (pairs1[i] == pairs2[j])
                    {
                        intersection++;
                        // A matched pair is removed from pairs2, so a repeated pair counts only as
                        // often as it appears on both sides.
                        pairs2.RemoveAt(j);
                        break;
                    }
                }
            }
            // The score is a Dice coefficient shown as a percentage. "France" and "French" share
            // FR and NC out of 5+5 pairs, giving 2×2/10×100 = 40. If neither side has any pair, as
            // with two single letters, this is 0.0/0, which is NaN.
            return (2.0 * intersection / union) * 100;
        }

        /// <summary>
        /// Método que busca os caracteres na string
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>Lista com os caractes encotrados</returns>
        private static System.Collections.Generic.List<string> WordLetterPairs(string str)
        {
            var AllPairs = new System.Collections.Generic.List<string>();

            // Tokeniza a string e coloca os pares em um array
            var words = Regex.Split(str, @"\s");

            // Para cada divisão de palavra
            for (int w = 0; w < words.Length; w++)
            {
                // Regex.Split on \s splits at every single whitespace character, so runs of
                // whitespace give empty pieces. These are skipped here, which also keeps
                // LetterPairs from ever getting "".
                if (!string.IsNullOrEmpty(words[w]))
                {
                    var pairsInWord = LetterPairs(words[w]);

                    for (int p = 0; p < pairsInWord.Length; p++)
                    {
                        AllPairs.Add(pairsInWord[p]);
                    }
                }
            }
            return AllPairs;
        }

        /// <summary>
        /// Método que divide a string em partes
        /// </summary>
        /// <param name="str">String</param>
        /// <returns>Array com as strings divididas</returns>
        private static string[] LetterPairs(string str)
        {
            // A word of n characters gives n−1 overlapping pairs: "ABC" gives "AB" and "BC", and a
            // one-letter word gives none.
            var numPairs = str.Length - 1;
            var pairs = new string[numPairs];

            for (int i = 0; i < numPairs; i++)
            {
                pairs[i] = str.Substring(i, 2);
            }
            return pairs;
        }
    }
}
