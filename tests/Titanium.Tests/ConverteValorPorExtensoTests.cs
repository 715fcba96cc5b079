using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class ConverteValorPorExtensoTests
    {
        [Theory]
        [InlineData("1.10", "um real e dez centavos")]
        [InlineData("0.01", "um centavo")]
        [InlineData("2", "dois reais")]
        [InlineData("0", "zero reais")]
        [InlineData("100", "cem reais")]
        [InlineData("115.5", "cento e quinze reais e cinquenta centavos")]
        [InlineData("1001.50", "mil e um reais e cinquenta centavos")]
        [InlineData("2345", "dois mil trezentos e quarenta e cinco reais")]
        [InlineData("1200000", "um milhão e duzentos mil reais")]
        [InlineData("1000000", "um milhão de reais")]
        [InlineData("3000000000", "três bilhões de reais")]
        [InlineData("1234567.89", "um milhão duzentos e trinta e quatro mil quinhentos e sessenta e sete reais e oitenta e nove centavos")]
        [InlineData("-5", "menos cinco reais")]
        public void MoedaPorExtenso(string valor, string esperado) =>
            Assert.Equal(esperado, ConverteValorPorExtenso.MoedaPorExtenso(decimal.Parse(valor, System.Globalization.CultureInfo.InvariantCulture)));

        [Fact]
        public void NuloEhZero() => Assert.Equal("zero reais", ConverteValorPorExtenso.MoedaPorExtenso(null));
    }
}
