using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class ValidacaoDocumentoTests
    {
        [Theory]
        [InlineData("11144477735", true)]
        [InlineData("529.982.247-25", true)]
        [InlineData("11144477734", false)]
        [InlineData("11111111111", false)]
        [InlineData("1114447773", false)]
        [InlineData("abc", false)]
        public void Cpf(string cpf, bool valido) => Assert.Equal(valido, ValidacaoDocumento.CpfValido(cpf));

        [Theory]
        [InlineData("11222333000181", true)]
        [InlineData("11.444.777/0001-61", true)]
        [InlineData("11222333000182", false)]
        [InlineData("00000000000000", false)]
        [InlineData("1122233300018", false)]
        public void Cnpj(string cnpj, bool valido) => Assert.Equal(valido, ValidacaoDocumento.CnpjValido(cnpj));

        [Theory]
        [InlineData("17033259504", true)]
        [InlineData("170.33259.50-4", true)]
        [InlineData("17033259505", false)]
        [InlineData("1703325950", false)]
        public void Pis(string pis, bool valido) => Assert.Equal(valido, ValidacaoDocumento.PisValido(pis));

        [Theory]
        [InlineData("110.042.490.114", "SP", true)]
        [InlineData("P-01100424.3/002", "SP", true)]
        [InlineData("062.307.904/0081", "MG", true)]
        [InlineData("99.999.99-3", "RJ", true)]
        [InlineData("123.45678-50", "PR", true)]
        [InlineData("123456-63", "BA", true)]
        [InlineData("06000001-5", "CE", true)]
        [InlineData("01.004.823/001-12", "AC", true)]
        [InlineData("ISENTO", "MT", true)]
        [InlineData("110.042.490.115", "SP", false)]
        [InlineData("1234567850", "RJ", false)]
        [InlineData("110042490114", "XX", false)]
        public void InscricaoEstadual(string ie, string uf, bool valida) =>
            Assert.Equal(valida, ValidacaoDocumento.InscricaoEstadualValida(ie, uf));

        [Theory]
        [InlineData("fulano@empresa.com.br", true)]
        [InlineData("fulano@empresa", false)]
        [InlineData("fulano empresa.com", false)]
        [InlineData("a@b.com;c@d.com", false)]
        public void Email(string email, bool valido) => Assert.Equal(valido, Preenchimento.ValidaEmail(email));
    }
}
