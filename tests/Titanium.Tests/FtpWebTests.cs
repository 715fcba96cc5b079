using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;
using Xunit.Abstractions;
using Ftp = Titanium.Utilitarios.FtpWeb.FtpWeb;

namespace Titanium.Tests
{
    public class FtpWebTests
    {
        private const string H = "127.0.0.1", U = "usuario", S = "senha-de-teste";
        private readonly ITestOutputHelper saida;

        public FtpWebTests(ITestOutputHelper saida) => this.saida = saida;

        // Debian's python3-pyftpdlib lives beside /usr/bin/python3, which another python3 on PATH may hide.
        private static string PythonComPyftpdlib() => new[] { "/usr/bin/python3", "python3" }.FirstOrDefault(p =>
        {
            try { using (var pr = Process.Start(new ProcessStartInfo(p, "-c \"import pyftpdlib\"") { UseShellExecute = false })) { pr.WaitForExit(); return pr.ExitCode == 0; } }
            catch (Exception) { return false; }
        });

        [Fact]
        public void BackupNaPastaMovtocliIdaEVolta()
        {
            string python = PythonComPyftpdlib();
            if (python == null) { saida.WriteLine("python3-pyftpdlib missing: FTP test not run"); return; }

            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            int porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftp_" + Guid.NewGuid().ToString("N"))).FullName;
            string raiz = Directory.CreateDirectory(Path.Combine(pasta, "raiz")).FullName, script = Path.Combine(pasta, "servidor.py");
            string local = Path.Combine(pasta, "ACME_01012024.BKZ"), baixado = local + ".baixado", remoto = "MOVTOCLI/ACME/ACME_01012024.BKZ";
            File.WriteAllText(local, "conteudo do backup");
            // Mono's FtpWebRequest sends no TYPE I before SIZE (.NET does), and pyftpdlib refuses SIZE in ASCII mode.
            File.WriteAllText(script, "import sys\nfrom pyftpdlib import authorizers, handlers, servers\n" +
                "class H(handlers.FTPHandler):\n    def ftp_SIZE(self, path):\n        self._current_type = 'i'\n        return super().ftp_SIZE(path)\n" +
                "H.authorizer = authorizers.DummyAuthorizer()\nH.authorizer.add_user('" + U + "', '" + S + "', sys.argv[2], perm='elradfmwMT')\n" +
                "servers.FTPServer(('" + H + "', int(sys.argv[1])), H).serve_forever()\n");
            var servidor = Process.Start(new ProcessStartInfo(python, $"{script} {porta} {raiz}") { UseShellExecute = false, RedirectStandardError = true });
            servidor.BeginErrorReadLine();
            try
            {
                for (int i = 0; i < 100 && Ftp.CriarDiretorio(H, porta, U, S, "/MOVTOCLI") != "Sucesso"; i++)
                    Thread.Sleep(100);
                Assert.Equal("Sucesso", Ftp.CriarDiretorio(H, porta, U, S, "/MOVTOCLI/ACME"));
                Ftp.ListarDiretorios(H, porta, U, S, "MOVTOCLI");
                Assert.Equal("ACME", Ftp.DiretoriosListados);

                Assert.Equal("Sucesso", Ftp.UploadArquivo(H, porta, U, S, "MOVTOCLI/ACME", local));
                Ftp.ListarArquivos(H, porta, U, S, "MOVTOCLI");
                Assert.Empty(Ftp.ArquivosListados);
                Ftp.ListarArquivos(H, porta, U, S, "MOVTOCLI/ACME");
                Assert.Equal("ACME_01012024.BKZ", Ftp.ArquivosListados.Single().Split(' ').Last());
                Assert.Equal(18, Ftp.ObterTamanhoDoArquivo(H, porta, U, S, remoto));
                Assert.InRange(Ftp.ObterDataDoArquivo(H, porta, U, S, remoto), DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1));

                Assert.Equal("Sucesso", Ftp.DownloadArquivo(H, porta, U, S, remoto, baixado));
                Assert.Equal("conteudo do backup", File.ReadAllText(baixado));
                Assert.NotEqual("Sucesso", Ftp.DownloadArquivo(H, porta, U, S, "LICENCAS/ACME.LIC", baixado));
                Assert.False(File.Exists(baixado));

                Assert.Equal("Sucesso", Ftp.DeletarArquivo(H, porta, U, S, remoto));
                Assert.Equal(0, Ftp.ObterTamanhoDoArquivo(H, porta, U, S, remoto));
                Assert.Equal(new DateTime(1899, 12, 30), Ftp.ObterDataDoArquivo(H, porta, U, S, remoto));
                Assert.Equal("Sucesso", Ftp.DeletarArquivo(H, porta, U, S, remoto));
            }
            finally
            {
                servidor.Kill();
                servidor.WaitForExit();
                Directory.Delete(pasta, true);
            }
        }
    }
}
