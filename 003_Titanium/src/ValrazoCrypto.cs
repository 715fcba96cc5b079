using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Titanium
{
    /// <summary>
    /// Cifra reversível do que o programa grava para si (senhas, matrizes de permissão, datas de
    /// licença): AES-256 com saída em Base64. A chave vem de uma constante do programa e, no
    /// construtor (int, int), dos dois números (ex.: usuário e empresa), de modo que cada par
    /// só lê o que ele mesmo gravou.
    /// </summary>
    public class ValrazoCrypto
    {
        private const string ChavePrograma = "Titanium/ValrazoCrypto/2024";

        private readonly byte[] chave;
        private readonly byte[] vetor;

        public ValrazoCrypto() : this("")
        {
        }

        public ValrazoCrypto(int primeiro, int segundo) : this(primeiro + "|" + segundo)
        {
        }

        private ValrazoCrypto(string complemento)
        {
            using (var sha = SHA256.Create())
            {
                chave = sha.ComputeHash(Encoding.UTF8.GetBytes(ChavePrograma + "|" + complemento));
                // The IV is fixed per key on purpose: logins look passwords up by their ciphertext,
                // so one text must always give the same result.
                vetor = sha.ComputeHash(chave).Take(16).ToArray();
            }
        }

        /// <summary>
        /// Texto cifrado em Base64, com pelo menos 24 caracteres (um bloco AES). Nulo é tratado
        /// como texto vazio.
        /// </summary>
        public string Criptografa(string texto)
        {
            using (var aes = Aes.Create())
            using (var cifrador = aes.CreateEncryptor(chave, vetor))
            {
                var dados = Encoding.UTF8.GetBytes(texto ?? "");
                return Convert.ToBase64String(cifrador.TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        /// <summary>
        /// Devolve o texto original; vazio para nulo ou vazio. Um texto de outra chave ou que não
        /// seja desta cifra lança CryptographicException ou FormatException.
        /// </summary>
        public string Descriptografa(string textoCriptografado)
        {
            if (string.IsNullOrEmpty(textoCriptografado)) return "";
            using (var aes = Aes.Create())
            using (var decifrador = aes.CreateDecryptor(chave, vetor))
            {
                var dados = Convert.FromBase64String(textoCriptografado);
                return Encoding.UTF8.GetString(decifrador.TransformFinalBlock(dados, 0, dados.Length));
            }
        }
    }
}
