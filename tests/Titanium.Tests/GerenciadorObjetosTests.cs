using System;
using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class GerenciadorObjetosTests
    {
        [Fact]
        public void EstaNullOuMinValue()
        {
            DateTime? nula = null;
            Assert.True(nula.EstaNullOuMinValue());
            Assert.True(DateTime.MinValue.EstaNullOuMinValue());
            Assert.True(GerenciadorObjetos.EstaNullOuMinValue((DateTime?)DateTime.MinValue));
            Assert.False(GerenciadorObjetos.EstaNullOuMinValue(DateTime.Today));
        }

        [Fact]
        public void EstaNuloOuZero()
        {
            short? nulo = null, zero = 0, um = 1;
            Assert.True(nulo.EstaNuloOuZero());
            Assert.True(zero.EstaNuloOuZero());
            Assert.False(um.EstaNuloOuZero());
            Assert.True(GerenciadorObjetos.EstaNuloOuZero(0m));
            Assert.False(GerenciadorObjetos.EstaNuloOuZero((int?)7));
        }

        [Fact]
        public void EstaPreenchido()
        {
            DateTime? data = new DateTime(2024, 2, 29);
            Assert.True(data.EstaPreenchido());
            Assert.False(((DateTime?)null).EstaPreenchido());
            Assert.False(GerenciadorObjetos.EstaPreenchido(DateTime.MinValue));
        }
    }
}
