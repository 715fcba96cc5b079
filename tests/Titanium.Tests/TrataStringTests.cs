using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class TrataStringTests
    {
        [Fact]
        public void RemoveAcentos()
        {
            Assert.Equal("Acao e Cia. D Agua No 2", "  Ação & Cia. D'Água Nº 2 ".RemoveAcentos());
            Assert.Equal("linha 1 linha 2", "linha 1\nlinha 2".RemoveAcentos());
            Assert.Equal("linha 1\nlinha 2", "linha 1\nlinha 2".RemoveAcentos("\n"));
            Assert.Equal("", ((string)null).RemoveAcentos());
        }

        [Theory]
        [InlineData("65999991234", "(65)99999-1234")]
        [InlineData("065 3322-1100", "(65)3322-1100")]
        [InlineData("999991234", "99999-1234")]
        [InlineData("33221100", "3322-1100")]
        [InlineData("1234", "1234")]
        public void FormataTelefone(string fone, string esperado) => Assert.Equal(esperado, fone.FormataTelefone());

        [Fact]
        public void Mascaras()
        {
            Assert.Equal("ABC-1D23", "ABC1D23".FormataPlacaVeiculo());
            Assert.Equal("78.000-000", "78000000".FormataCep());
            Assert.Equal("78.00-", "7800".FormataCep());
            Assert.Equal("13.123.456-7", "13.123.456-7".FormataIeMt(false));
            Assert.Equal("Nota Fiscal XML Parser", "NotaFiscalXMLParser".AdicionaEspacos(true));
        }
    }
}
