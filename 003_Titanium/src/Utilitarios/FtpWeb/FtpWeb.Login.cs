using System;

namespace Titanium.Utilitarios.FtpWeb
{
    /// <summary>
    /// Os mesmos métodos no servidor FTP e com as credenciais do Login.
    /// </summary>
    public static partial class FtpWeb
    {
        public static string DownloadArquivo(string arquivoRemoto, string arquivoLocal)
        {
            return DownloadArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, arquivoRemoto, arquivoLocal);
        }

        public static string DeletarArquivo(string arquivoRemoto)
        {
            return DeletarArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, arquivoRemoto);
        }

        public static DateTime ObterDataDoArquivo(string arquivoRemoto)
        {
            return ObterDataDoArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, arquivoRemoto);
        }

        public static long ObterTamanhoDoArquivo(string arquivoRemoto)
        {
            return ObterTamanhoDoArquivo(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, arquivoRemoto);
        }
    }
}
