using System;
using System.Collections.Generic;
using System.IO;
using Titanium.Utilitarios;
using Xunit;

namespace Titanium.Tests
{
    public class ArquivosBackupTests : IDisposable
    {
        private readonly string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "titanium_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(pasta, true);

        private List<string> DoisArquivos()
        {
            var origem = Directory.CreateDirectory(Path.Combine(pasta, "origem")).FullName;
            File.WriteAllText(Path.Combine(origem, "dump.sql"), "INSERT INTO t VALUES ('ação');");
            File.WriteAllText(Path.Combine(origem, "leia.txt"), "segundo");
            return new List<string> { Path.Combine(origem, "dump.sql"), Path.Combine(origem, "leia.txt") };
        }

        [Fact]
        public void BkzComSenhaSoAbreComASenha()
        {
            string bkz = Path.Combine(pasta, "BANCO.BKZ");
            var destino = Directory.CreateDirectory(Path.Combine(pasta, "destino")).FullName;
            GerenciadorArquivos.CriarArquivoZipComSenha(DoisArquivos(), bkz, "senha-de-teste");

            Assert.ThrowsAny<Exception>(() => GerenciadorArquivos.DescompactarArquivoZipComSenha(bkz, destino, "outra"));
            Assert.False(File.Exists(Path.Combine(destino, "dump.sql")));

            GerenciadorArquivos.DescompactarArquivoZipComSenha(bkz, destino, "senha-de-teste");
            Assert.Equal("INSERT INTO t VALUES ('ação');", File.ReadAllText(Path.Combine(destino, "dump.sql")));
            Assert.Equal("segundo", File.ReadAllText(Path.Combine(destino, "leia.txt")));
        }

        // "Criar" restores BdZerado.bkz with the password of a database not named VALRAZO_SISTEMAS; its one entry
        // is the SQL that the restore feeds to mysql.
        [Fact]
        public void BdZeradoAbreComASenhaDaRestauracaoETrazOsProcedimentos()
        {
            GerenciadorArquivos.DescompactarArquivoZipComSenha(EstruturaTests.Estrutura("BdZerado.bkz"), pasta, "bkpZIP");
            Assert.Equal(File.ReadAllText(EstruturaTests.Estrutura("ProcedimentosEstrutura.sql")), File.ReadAllText(Path.Combine(pasta, "BDZERADO.BKZ")));
        }

        [Fact]
        public void ZipSemSenhaIdaEVolta()
        {
            string zip = Path.Combine(pasta, "arquivos.zip");
            var destino = Directory.CreateDirectory(Path.Combine(pasta, "destino")).FullName;
            // A larger archive left by an earlier run is replaced whole.
            File.WriteAllBytes(zip, new byte[100000]);
            GerenciadorArquivos.CriarArquivoZipSemSenha(DoisArquivos(), zip);
            GerenciadorArquivos.DescompactarArquivoRarZip(zip, destino);
            Assert.Equal("INSERT INTO t VALUES ('ação');", File.ReadAllText(Path.Combine(destino, "dump.sql")));
            Assert.Equal("segundo", File.ReadAllText(Path.Combine(destino, "leia.txt")));
        }
    }
}
