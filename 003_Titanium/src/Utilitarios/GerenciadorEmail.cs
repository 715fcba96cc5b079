using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    public class GerenciadorEmail {
        #region GESTÃO EMAIL

        /// <summary>
        /// Envia mensagem para um destino especificado via e-mail
        /// </summary>
        /// <param name="tituloEmail">Titulo do E-mail</param>
        /// <param name="textoEmail">Texto do Corpo do E-mail</param>
        /// <param name="listaAnexos">Lista com os Anexos a serem enviados.</param>
        /// <param name="listaDestinatarios">Lista com os destinatários. A rota de envio é a configurada na empres emitente</param>
        public static void EnviarEmail(string tituloEmail, string textoEmail, List<string> listaAnexos, string[] listaDestinatarios) {

            string emailDestinatario = "";

            string smtpEmitente = Login.EmpresaRegistrada.mail_smtp_server;
            string contaEmitente = Login.EmpresaRegistrada.mail_login_usuario;
            string senhaEmitente = Login.EmpresaRegistrada.mail_senha_usuario;

            // Verificar se as configurações necessárias na Empresa foram feitas.
            if (string.IsNullOrEmpty(smtpEmitente) || string.IsNullOrEmpty(contaEmitente) || string.IsNullOrEmpty(senhaEmitente)) {
                MensagemAlerta.Exibe("O Servidor de em-mail não está configurado no Cadastro da Empresa." + emailDestinatario, CorFundo.VERMELHO, 0);
                return;
            }

            // The sender is shown as "trade name <account>".
            string nomeEmitente = Login.EmpresaRegistrada.nome_fantasia + " <" + contaEmitente + ">";

            BackgroundWorker bgWorkerEmail = new BackgroundWorker { WorkerReportsProgress = true };

            // Defindo função para executar via Thread
            bgWorkerEmail.DoWork += delegate (object o, DoWorkEventArgs args) {
                try {
                    // This sets TLS 1.2 for the whole process, not only for this send.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    foreach (string email in listaDestinatarios) {
                        if (!string.IsNullOrEmpty(email)) {
                            // Montar destinatário que recebreá o email
                            emailDestinatario = emailDestinatario + email + ", ";
                            using (MailMessage mailMessage = new MailMessage(nomeEmitente, email.Trim(), tituloEmail, textoEmail) {
                                Priority = MailPriority.High
                            }) {
                            // Anexar os arquivos ao e-mail
                            foreach (string anexo in listaAnexos) {
                                // Attachments are opened for each message. A missing file throws
                                // and stops the remaining recipients.
                                mailMessage.Attachments.Add(new Attachment(anexo));
                            }

                            using (SmtpClient smtpClient = new SmtpClient(smtpEmitente) {
                                UseDefaultCredentials = false,
                                Port = Login.EmpresaRegistrada.port_smtp_server <= 0 ? 587 : Login.EmpresaRegistrada.port_smtp_server,
                                EnableSsl = Login.EmpresaRegistrada.prot_smtp_ssl_tls,
                                DeliveryMethod = SmtpDeliveryMethod.Network,
                                Credentials = new NetworkCredential(contaEmitente, senhaEmitente)
                            }) {

                            // Envio do e-mail
                            smtpClient.Send(mailMessage);
                            }
                            }
                        }
                    }
                    args.Result = true;
                } catch (Exception ex) {
                    // Recipients already sent are not retried, and the exception becomes the
                    // result.
                    args.Result = ex;
                }
            };

            // Executar ao concluir o envio do Email
            bgWorkerEmail.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs args) {
                // obter resultado do envio do e-mail
                if (args.Result is bool) {

                    MensagemAlerta.Exibe("E-mail enviado com sucesso para \n" + emailDestinatario, CorFundo.VERDE, 0);
                } else {
                    MensagemStatus.LimpaMensagemStatus();

                    // Falha ao registrar envio de e-mail a cliente.
                    ExcecaoValrazo.mostrarMensagem("Erro ao enviar o e-mail", new List<string>() {
                         "Verifique se o e-mail do Destinatário está correto.",
                         "Verifique as Configurações do Servidor de e-mails da empresa"
                    }, (Exception)args.Result);
                }
            };
            // Executar conforme as regras descritas acima.
            bgWorkerEmail.RunWorkerAsync();
        }

        #endregion
    }
}
