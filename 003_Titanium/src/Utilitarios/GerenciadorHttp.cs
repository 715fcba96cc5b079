/*
 * Uploads a PDF as multipart form data, reads the current Wi-Fi network name through netsh, and
 * lists, selects and downloads boletos for the licence. DownloadBoletoValrazo drives the boleto
 * path: it calls BoletosValrazoDisponiveis, which fetches the JSON list through ObterBoletos and
 * filters it by the due date in each file name. It then shows the selection dialog, whose event
 * handler resolves the file address and calls BaixarArquivo. Upload outcomes go into the shared
 * static Resultado, which every UploadBoleto call overwrites and then returns.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Net;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Controles;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

namespace Titanium.Utilitarios
{
    public class GerenciadorHttp
    {
        /// <summary>
        /// Holds the outcome of the latest upload and is shared by every caller, so it is only
        /// meaningful right after an UploadBoleto call completes.
        /// </summary>
        public static string Resultado = "Sucesso";

        public static async Task<string> UploadBoleto(string pathArquivoOrigem, string urlDestino, string nomeArquivoDestino)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // This is a process-wide setting, so it also affects every later
                    // ServicePointManager connection, not just this request.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    using (var form = new MultipartFormDataContent())
                    {
                        // If the file is missing or locked, the constructor throws, and the catch
                        // below turns that into "Erro: " plus the exception message.
                        using (var fileStream = new FileStream(pathArquivoOrigem, FileMode.Open, FileAccess.Read))
                        using (var content = new StreamContent(fileStream))
                        {
                            content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");

                            // Definir o Content-Disposition manualmente com o nome desejado
                            content.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                            {
                                Name = "file",
                                FileName = nomeArquivoDestino
                            };

                            // Adds the PDF as a part named "file", with nomeArquivoDestino as the
                            // name the server sees instead of the local file name.
                            form.Add(content, "file", nomeArquivoDestino);

                            var response = await client.PostAsync(urlDestino, form);
                            // The body is read before the status is checked, so the server's text
                            // can be appended to the error result.
                            var resposta = await response.Content.ReadAsStringAsync();

                            if (response.IsSuccessStatusCode)
                            {

                                // The reset is needed because the static field may still hold an
                                // error from an earlier call.
                                Resultado = "Sucesso";

                            }
                            else
                            {
                                Resultado = "Erro: " + resposta;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Resultado = "Erro: " + e.Message; ;
            }
            return Resultado;
        }
        /// <summary>
        /// Returns the SSID upper-cased, null when netsh prints no SSID line (for example with no
        /// wireless connection), and an empty string if the process cannot be started.
        /// </summary>
        public static string NomeDaRedeWiFi()
        {
            try
            {
                var info = new ProcessStartInfo("netsh", "wlan show interfaces")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                var p = new Process { StartInfo = info };
                p.Start();
                // All output is read before WaitForExit so the child process does not block on a
                // full output pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();

                string ssid = null;
                foreach (var linha in output.Split('\n'))
                {
                    // After trimming, a "BSSID" line does not start with "SSID", so only the
                    // network-name line matches, and the first match wins.
                    if (linha.TrimStart().StartsWith("SSID", StringComparison.OrdinalIgnoreCase))
                    {
                        var partes = linha.Split(':'); // separador de coluna de mensagem
                        if (partes.Length > 1)
                        {
                            // Keeps the text between the first and second colon; a line like "
                            // SSID   : MinhaRede" yields "MINHAREDE".
                            ssid = partes[1].Trim().ToUpper();
                            break;
                        }
                    }
                }

                return ssid;
            }
            catch (Exception)
            {


            }
            return "";
        }
        /// <summary>
        /// The member names must match the JSON keys returned by the listing endpoint, because
        /// DataContractJsonSerializer maps them by name.
        /// </summary>
        [DataContract]
        public class BoletoInfo
        {
            [DataMember]
            public string arquivo { get; set; }
            [DataMember]
            public string url { get; set; }
            [DataMember]
            public long tamanho { get; set; }
            [DataMember]
            public string modificado { get; set; }  

        }

        public static void DownloadBoletoValrazo()
        {
            // The licence name is upper-cased before the query; an empty list covers both "no
            // boletos" and a failed request.
            List<Tuple<BoletoInfo, DateTime>> opcoesBoleto = BoletosValrazoDisponiveis(Settings.Default.nomeBanco.ToUpper());

            if (opcoesBoleto.Count == 0)
            {

                //Enviar mensagem no whatsapp                
                var numeroWhatsApp = "5500000000000"; // Com código do país e DDD, sem "+"                
                // The message names the user, company and licence, and is escaped so it can travel
                // in a query string.
                var mensagem = Uri.EscapeDataString($"Olá, sou {Login.UsuarioRegistrado.nome_usuario}. Favor enviar o boleto da Empresa {Login.EmpresaRegistrada.nome_fantasia} Licença:{Settings.Default.nomeBanco.ToUpper()}");
                System.Diagnostics.Process.Start(new ProcessStartInfo($"https://web.whatsapp.com/send?phone={numeroWhatsApp}&text={mensagem}"));

                return;
            }

            var SelecionaBoleto = new SelecaoBoletoDownload(opcoesBoleto);

            // The handler must be attached before ShowDialog, which blocks until the dialog
            // closes.
            SelecionaBoleto.SelecaoSucesso += (b, a) =>
            {
               
                var boletoObjeto = SelecionaBoleto.BoletoSelecionado.Item1;

                Uri baseUri = new Uri("https://portal.example/AreaDoCliente/");

                // Absolute addresses are used as they are; relative ones are joined to the base
                // folder.
                string urlBoletoRelativo = Uri.IsWellFormedUriString(boletoObjeto.url, UriKind.Absolute)
                    ? boletoObjeto.url
                    : new Uri(baseUri, boletoObjeto.url).ToString();

                string caminhoBoleto = SelecionaBoleto.ArquivoBoletoPdf;
                
                if (BaixarArquivo(urlBoletoRelativo, caminhoBoleto))
                {
                    // Opens the downloaded PDF with the shell's default program.
                    System.Diagnostics.Process.Start(new ProcessStartInfo(caminhoBoleto));
                }
                else
                {
                    MensagemAlerta.Exibe($"Falha no download:\n{caminhoBoleto}", CorFundo.VERMELHO);
                }

            };
            SelecionaBoleto.ShowDialog();

        }
        public static List<Tuple<BoletoInfo, DateTime>> BoletosValrazoDisponiveis(string licencaSacadoBoleto)
        {
            // The licence is escaped and followed by a period before being sent as the name
            // parameter.
            var UrlBase = "https://portal.example/AreaDoCliente/listar_boletos.php?nome=" + Uri.EscapeDataString(licencaSacadoBoleto) + ".";

           
            //Habilita o TLS 1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
           

            var boletos = ObterBoletos(UrlBase);

            DateTime dataReferencia = DateTime.Now;

            var boletosFuturos = new List<Tuple<BoletoInfo, DateTime>>();

            if (boletos != null)
            {
                foreach (var boleto in boletos)
                {
                    if (string.IsNullOrEmpty(boleto.arquivo))
                        continue;

                    // File names are expected to contain "_Vencto_" followed by a dd-MM-yyyy date;
                    // entries without it are skipped.
                    var partes = boleto.arquivo.Split(new[] { "_Vencto_" }, StringSplitOptions.None);
                    if (partes.Length <= 1)
                        continue;

                    var dataTexto = partes[1].Substring(0, 10); // ex: 27-07-2025

                    DateTime dataVencimento;
                    if (DateTime.TryParseExact(dataTexto, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataVencimento))
                    {
                        // The cutoff keeps the current time of day, so a due date exactly 31 days
                        // back, parsed as midnight, is dropped once the current time is past
                        // midnight.
                        if (dataVencimento >= dataReferencia.AddDays(-31))
                        {
                            boletosFuturos.Add(Tuple.Create(boleto, dataVencimento));

                        }
                    }
                }
            }

            return boletosFuturos;
        }

        /// <summary>
        /// Returns null on any download or parse failure; the JSON text is turned back into UTF-8
        /// bytes because the serializer reads only from a stream.
        /// </summary>
        private static List<BoletoInfo> ObterBoletos(string urlApi)
        {
            using (var client = new WebClient())
            {
                try
                {
                    client.Encoding = Encoding.UTF8;
                    string json = client.DownloadString(urlApi);

                    var serializer = new DataContractJsonSerializer(typeof(List<BoletoInfo>));
                    using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                    {
                        return (List<BoletoInfo>)serializer.ReadObject(ms);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Any existing local file is overwritten; the method returns true only if the file exists
        /// afterwards, and false on any exception.
        /// </summary>
        public static bool BaixarArquivo(string url, string nomeArquivoLocal)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, nomeArquivoLocal);
                }
                return File.Exists(nomeArquivoLocal);
            }
            catch
            {
                return false;
            }
        }
    }
}
