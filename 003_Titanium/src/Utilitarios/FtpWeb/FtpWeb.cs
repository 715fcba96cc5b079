using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Titanium.Utilitarios.FtpWeb
{
    /// <summary>
    /// Cliente FTP (FtpWebRequest) do servidor de licenças, backups e logs de acesso. Os métodos
    /// sem servidor usam o servidor e as credenciais do Login (FtpWeb.Login.cs).
    /// </summary>
    public static partial class FtpWeb
    {
        /// <summary>
        /// Linhas (formato LIST) dos arquivos da última ListarArquivos; nulo se ela falhou.
        /// </summary>
        public static List<string> ArquivosListados;

        /// <summary>
        /// Nomes das pastas da última ListarDiretorios, separados por "\r\n"; nulo se ela falhou.
        /// </summary>
        public static string DiretoriosListados;

        /// <summary>
        /// Envia o arquivo local para a pasta remota, com o mesmo nome. Devolve "Sucesso" ou a
        /// mensagem do erro.
        /// </summary>
        public static string UploadArquivo(string servidor, int porta, string usuario, string senha, string pastaRemota, string arquivoLocal)
        {
            try
            {
                var requisicao = Requisicao(servidor, porta, usuario, senha, pastaRemota.TrimEnd('/') + "/" + Path.GetFileName(arquivoLocal), WebRequestMethods.Ftp.UploadFile);
                using (var origem = File.OpenRead(arquivoLocal))
                using (var destino = requisicao.GetRequestStream())
                {
                    origem.CopyTo(destino);
                }
                requisicao.GetResponse().Close();
                return "Sucesso";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Baixa o arquivo remoto para o caminho local. Devolve "Sucesso" ou a mensagem do erro;
        /// em caso de erro não fica arquivo local parcial.
        /// </summary>
        public static string DownloadArquivo(string servidor, int porta, string usuario, string senha, string arquivoRemoto, string arquivoLocal)
        {
            try
            {
                using (var resposta = Requisicao(servidor, porta, usuario, senha, arquivoRemoto, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (var origem = resposta.GetResponseStream())
                using (var destino = File.Create(arquivoLocal))
                {
                    origem.CopyTo(destino);
                }
                return "Sucesso";
            }
            catch (Exception ex)
            {
                if (File.Exists(arquivoLocal)) File.Delete(arquivoLocal);
                return ex.Message;
            }
        }

        /// <summary>
        /// Apaga o arquivo remoto; um arquivo que já não existe conta como apagado. Outros erros
        /// lançam WebException.
        /// </summary>
        public static string DeletarArquivo(string servidor, int porta, string usuario, string senha, string arquivoRemoto)
        {
            try
            {
                Requisicao(servidor, porta, usuario, senha, arquivoRemoto, WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
            }
            catch (WebException ex) when (ArquivoInexistente(ex))
            {
            }
            return "Sucesso";
        }

        /// <summary>
        /// Cria a pasta remota. Devolve "Sucesso" ou a mensagem do erro.
        /// </summary>
        public static string CriarDiretorio(string servidor, int porta, string usuario, string senha, string pastaRemota)
        {
            try
            {
                Requisicao(servidor, porta, usuario, senha, pastaRemota, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
                return "Sucesso";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Preenche ArquivosListados com as linhas LIST dos arquivos da pasta (o nome é o último
        /// termo da linha); pastas ficam de fora.
        /// </summary>
        public static void ListarArquivos(string servidor, int porta, string usuario, string senha, string pastaRemota)
        {
            ArquivosListados = Listar(servidor, porta, usuario, senha, pastaRemota, WebRequestMethods.Ftp.ListDirectoryDetails)?
                .Where(p => !p.StartsWith("d") && !p.Contains("<DIR>")).ToList();
        }

        /// <summary>
        /// Preenche DiretoriosListados com os nomes das pastas da pasta remota.
        /// </summary>
        public static void ListarDiretorios(string servidor, int porta, string usuario, string senha, string pastaRemota)
        {
            var linhas = Listar(servidor, porta, usuario, senha, pastaRemota, WebRequestMethods.Ftp.ListDirectoryDetails);
            DiretoriosListados = linhas == null ? null
                : string.Join("\r\n", linhas.Where(p => p.StartsWith("d") || p.Contains("<DIR>")).Select(p => p.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Last()));
        }

        /// <summary>
        /// Data de modificação do arquivo remoto; 30/12/1899 se o arquivo não existe.
        /// </summary>
        public static DateTime ObterDataDoArquivo(string servidor, int porta, string usuario, string senha, string arquivoRemoto)
        {
            try
            {
                using (var resposta = (FtpWebResponse)Requisicao(servidor, porta, usuario, senha, arquivoRemoto, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
                {
                    return resposta.LastModified;
                }
            }
            catch (WebException ex) when (ArquivoInexistente(ex))
            {
                return new DateTime(1899, 12, 30);
            }
        }

        /// <summary>
        /// Tamanho em bytes do arquivo remoto; 0 se o arquivo não existe.
        /// </summary>
        public static long ObterTamanhoDoArquivo(string servidor, int porta, string usuario, string senha, string arquivoRemoto)
        {
            try
            {
                using (var resposta = Requisicao(servidor, porta, usuario, senha, arquivoRemoto, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                {
                    return resposta.ContentLength;
                }
            }
            catch (WebException ex) when (ArquivoInexistente(ex))
            {
                return 0;
            }
        }

        private static List<string> Listar(string servidor, int porta, string usuario, string senha, string pastaRemota, string metodo)
        {
            try
            {
                // The trailing "/" makes FtpWebRequest change into the folder and list it.
                using (var resposta = Requisicao(servidor, porta, usuario, senha, pastaRemota.TrimEnd('/') + "/", metodo).GetResponse())
                using (var leitor = new StreamReader(resposta.GetResponseStream()))
                {
                    return leitor.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static FtpWebRequest Requisicao(string servidor, int porta, string usuario, string senha, string caminho, string metodo)
        {
            var requisicao = (FtpWebRequest)WebRequest.Create(new UriBuilder(Uri.UriSchemeFtp, servidor, porta, caminho.TrimStart('/')).Uri);
            requisicao.Method = metodo;
            requisicao.Credentials = new NetworkCredential(usuario, senha);
            requisicao.UseBinary = true;
            requisicao.KeepAlive = false;
            return requisicao;
        }

        private static bool ArquivoInexistente(WebException ex)
        {
            return (ex.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable;
        }
    }
}
