using System;
using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class GerenciadorDataTests
    {
        [Theory]
        [InlineData("2024-12-25", "NATAL 2024")]
        [InlineData("2024-02-13", "CARNAVAL 2024")]
        [InlineData("2024-02-14", "QUARTA-FEIRA DE CINZAS 2024")]
        [InlineData("2024-03-29", "SEXTA-FEIRA SANTA 2024")]
        [InlineData("2024-05-30", "CORPUS CHRISTI 2024")]
        [InlineData("2049-04-16", "SEXTA-FEIRA SANTA 2049")]
        [InlineData("2024-03-28", "")]
        public void EhFeriado(string data, string feriado) => Assert.Equal(feriado, GerenciadorData.EhFeriado(DateTime.Parse(data)));

        [Fact]
        public void DiasUteisPulamFimDeSemanaEFeriado()
        {
            // Good Friday 2024 is 29/03, so the Thursday before and the Monday after are the neighbouring working days.
            DateTime quinta = new DateTime(2024, 3, 28), sabado = new DateTime(2024, 3, 30), segunda = new DateTime(2024, 4, 1);
            Assert.True(GerenciadorData.EhDiaUtil(quinta));
            Assert.False(GerenciadorData.EhDiaUtil(sabado));
            Assert.False(GerenciadorData.EhDiaUtil(quinta.AddDays(1)));
            Assert.Equal(segunda, GerenciadorData.DiaUtilProximo(sabado));
            Assert.Equal(quinta, GerenciadorData.DiaUtilProximo(sabado, true));
            Assert.Equal(segunda, new GerenciadorData().DiaUtilFuturo(quinta, 1));
            Assert.Equal(new DateTime(2024, 4, 3), new GerenciadorData().DiaUtilFuturo(quinta, 3));
        }

        [Fact]
        public void TempoDecorridoHhMmSs()
        {
            var inicio = new DateTime(2024, 1, 1, 8, 0, 0);
            Assert.Equal("01h:02m:03s", GerenciadorTempo.TempoDecorridoHhMmSs(inicio, inicio.AddSeconds(3723)));
            Assert.Equal("02m:03s", GerenciadorTempo.TempoDecorridoHhMmSs(inicio, inicio.AddSeconds(123)));
        }
    }
}
