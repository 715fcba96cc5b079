using System;
using Xunit;

namespace Titanium.Tests
{
    public class ValrazoCryptoTests
    {
        [Fact]
        public void IdaEVolta()
        {
            var cripto = new ValrazoCrypto(3637, 4515);
            var cifrado = cripto.Criptografa("SENHA");
            Assert.NotEqual("SENHA", cifrado);
            Assert.Equal("SENHA", cripto.Descriptografa(cifrado));
            Assert.Equal("31/12/2025", new ValrazoCrypto().Descriptografa(new ValrazoCrypto().Criptografa("31/12/2025")));
        }

        [Fact]
        public void MesmoTextoDaMesmaCifraComPeloMenos16Caracteres()
        {
            // Logins look passwords up by ciphertext, and Usuarios treats shorter text as plain.
            Assert.Equal(new ValrazoCrypto(3637, 4515).Criptografa("A"), new ValrazoCrypto(3637, 4515).Criptografa("A"));
            Assert.True(new ValrazoCrypto().Criptografa("").Length >= 16);
        }

        [Fact]
        public void OutraChaveNaoLe()
        {
            var cifrado = new ValrazoCrypto(1, 2).Criptografa("1111122222");
            Assert.NotEqual(cifrado, new ValrazoCrypto(2, 1).Criptografa("1111122222"));
            string lido;
            try { lido = new ValrazoCrypto(2, 1).Descriptografa(cifrado); }
            catch (System.Security.Cryptography.CryptographicException) { lido = null; }
            Assert.NotEqual("1111122222", lido);
        }

        [Fact]
        public void VazioENulo() => Assert.Equal("", new ValrazoCrypto().Descriptografa(null));
    }
}
