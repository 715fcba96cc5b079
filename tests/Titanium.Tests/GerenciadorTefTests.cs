using System;
using System.IO;
using Titanium.Utilitarios;
using Titanium.Utilitarios.Tef;
using Xunit;

namespace Titanium.Tests
{
    public class GerenciadorTefTests
    {
        [Fact]
        public void RespostaComMesmaSequenciaEValorNaoCobraDeNovo()
        {
            string resposta = Path.GetTempFileName(), anterior = GerenciadorTef.PathArqResposta;
            try
            {
                File.WriteAllText(resposta, "000-000 = CRT\r\n001-000 = 7\r\n003-000 = 1234\r\n012-000 = 4321\r\n999-999 = 0\r\n");
                GerenciadorTef.ExtrairDadosVenda(resposta, out string seq, out string valor);
                Assert.Equal("7", seq);
                Assert.Equal("1234", valor);

                // 12.345 is sent as 1234 cents: the response already holds this sale, so no new request goes out.
                GerenciadorTef.PathArqResposta = resposta;
                Assert.True(GerenciadorTef.GravaReqVendaElgin("7", 12.345m, TipoVendaTef.CreditoParceladoLoja));
            }
            finally
            {
                GerenciadorTef.PathArqResposta = anterior;
                File.Delete(resposta);
            }
        }
    }
}
