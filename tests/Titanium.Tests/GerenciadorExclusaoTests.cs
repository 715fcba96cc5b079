using System;
using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class GerenciadorExclusaoTests
    {
        [Fact]
        public void SolicitarExclusao_JuntaAsMensagensDasRegrasQueImpedem()
        {
            var regras = GerenciadorExclusao.RegrasExclusao;
            var antes = regras.ToArray();
            try
            {
                regras.Clear();
                Assert.Equal("", GerenciadorExclusao.SolicitarExclusao(1));
                regras.Add(o => (int)o > 0 ? "Usado em tickets" : null);
                regras.Add(o => "");
                regras.Add(o => "Usado em plantões");
                Assert.Equal("As seguintes restrições impedem a exclusão do item:\n\nUsado em tickets\nUsado em plantões",
                    GerenciadorExclusao.SolicitarExclusao(1));
                Assert.Equal("As seguintes restrições impedem a exclusão do item:\n\nUsado em plantões",
                    GerenciadorExclusao.SolicitarExclusao(0));
            }
            finally
            {
                regras.Clear();
                regras.AddRange(antes);
            }
        }
    }
}
