using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Titanium.Controles;
using System.Windows.Forms;
using Titanium.Utilitarios;
using System.Security.Cryptography;
using Unimake.Security.Platform;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Holds the certificate the user picked in this instance; the static members search the
    /// current user's personal store or turn error text into user messages.
    /// </summary>
    public class GerenciadorCertificadoDigital
    {
        public X509Certificate2 oCertificado { get; private set; }

        /// <summary>
        /// Offers only certificates that are within their validity dates now and allow digital
        /// signing. Returns false and leaves oCertificado unchanged when the list is empty or the
        /// user cancels.
        /// </summary>
        public bool SelecionarCertificado()
        {
            X509Certificate2 cert = new X509Certificate2();//É inicializado vazio

            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);//Lojas de certificados
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection cc = store.Certificates;
            // With validOnly false the chain is not verified, so a certificate whose chain does
            // not build is still listed.
            cc = cc.Find(X509FindType.FindByTimeValid, DateTime.Now, false); //Certificados no prazo de validade
            X509Certificate2Collection collection = X509Certificate2UI.SelectFromCollection(cc.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false), "Certif(s) Digital(is) disponível(is)", "Selecione o certificado digital para uso no aplicativo", X509SelectionFlag.SingleSelection);

            if (collection.Count == 0)
            {
                MessageBox.Show("Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.", "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                cert = collection[0];
                this.oCertificado = cert;
                return true;
            }
        }
        /// <summary>
        /// Procura o certificado consultando o Thumbprint informado
        /// 
        /// Caso o certificado usado seja de certificadora diferente o usuario dever selecionar 
        /// para usar no sistema
        /// </summary>
        /// <param name="Nome"></param>
        /// <param name="exigeSelecao"></param>
        /// <returns>certificado digital (X509Certificate2)</returns>
        public static X509Certificate2 BuscaNome(string Nome, bool exigeSelecao = true)
        {
            // Never returns null. An empty certificate means "not found", so callers must test it
            // rather than compare with null.
            X509Certificate2 x5092 = new X509Certificate2();//Retorno

            if (string.IsNullOrEmpty(Nome))
            {
                return x5092;//Retorna o certificado em branco, caso o Nome seja em branco.
            }
            
            try
            {
                using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser)) //Faz leituras na loja pessoal do usuario.
                {
                    store.Open(OpenFlags.OpenExistingOnly);

                    X509Certificate2Collection cs = store.Certificates.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);

                    // A value shown as "CHAVE: <thumbprint>" is stripped to the bare thumbprint
                    // before the search.
                    Nome = Nome.Replace("CHAVE: ", "");

                    X509Certificate2Collection collection1 = cs.Find(X509FindType.FindByThumbprint, Nome, false); //procura por certificados que façam parte do parametro Nome

                    X509Certificate2Collection collection = new X509Certificate2Collection();

                    collection.AddRange(collection1);

                    // Two or more matches fall through both branches and return the empty
                    // certificate, as does no match with exigeSelecao false.
                    if (collection.Count == 1)//se a quantidade de certificados for apenas 1
                    {
                        x5092 = collection[0];
                    }
                    else if (collection.Count == 0 & exigeSelecao)//caso nenhum certificado tenha sido encontrado
                    {
                        //Filtra os certificados validos e com chave privada para serem exibidos
                        X509Certificate2Collection collectionValidos = new X509Certificate2Collection();
                        // This fallback reads the whole store, not the digital-signature set
                        // above. It can offer certificates the first search left out, filtered
                        // only by private key and local-time validity.
                        foreach (var item in store.Certificates)
                        {
                            //verifica se tem chave privada
                            var hasPrivateKey = item.HasPrivateKey;

                            //Verifica se esta com o periodo valido
                            var certIsValid = (DateTime.Now >= item.NotBefore && DateTime.Now <= item.NotAfter);

                            //Caso o certificado possua chave privada e esteja com o periodo valido, será adicionado apenas esse certificado na coleção
                            if (hasPrivateKey && certIsValid)
                            {
                                collectionValidos.Add(item);
                            }
                        }
                        //exibe ao usuario a seleção de todos os certificados no windows
                        if (collectionValidos.Count > 0)
                        {
                            var certSel = X509Certificate2UI.SelectFromCollection(collectionValidos, "Seleção de Certificado Digital", "Escolha um certificado pessoal válido para usar", X509SelectionFlag.SingleSelection);

                            if (certSel.Count > 0)//caso o certificado selecionado seja maior que 0 esse certificado será utilizado
                            {
                                x5092 = certSel[0];
                            }
                        }
                    }
                    store.Close();//Fecha a loja
                }
                return x5092;//retorna o certificado que foi encontrado
            }
            catch (Exception E)
            {
                // The error is only written to the console. The caller sees nothing but the empty
                // certificate.
                System.Console.WriteLine(E.Message);
                return x5092;//caso ocorra erro, será retornado o certificado em branco.  
            }
        }

        public void ExibirCertSel()
        {
            if (oCertificado == null)
            {
                MessageBox.Show("Nenhum certificado foi selecionado.", "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                X509Certificate2UI.DisplayCertificate(this.oCertificado);
            }
        }

        /// <summary>
        /// The first matching fragment wins. The expired case keeps the original text after the
        /// message, and unknown text is returned unchanged. A null erro throws.
        /// </summary>
        public static string ErroCertificado(string erro)
        {
            if (erro.Contains("Erro: The element 'dest' in namespace 'http://www.portalfiscal.inf.br") ||
                erro.Contains("has invalid child element 'xNome' in namespace 'http://www.portalfiscal.inf.br") ||
                erro.Contains("List of possible elements expected: 'CNPJ, CPF' in namespace 'http://www.portalfiscal.inf.br"))
            {
                return "O Destinatário possui CPF, CNPJ ou Nome inválido ou em branco.";
            }
            else if (erro.Contains("The request was aborted: Could not create SSL/TLS secure channel."))
            {
                return "O Certificado Digital do emissor é inválido ou não está instalado.";
            }
            else if (erro.Contains("vencida."))
            {
                return "O Certificado Digital do emissor está vencido.\n" + erro;
            }
            else
            {
                return erro;
            }
        }

        /// <summary>
        /// Any exception from the lookup by key opens the selection screen, so this call can show
        /// UI.
        /// </summary>
        public static X509Certificate2 CarregarCertificadoDigital(string chaveCertificado)
        {
            try
            {
                return new CertificadoDigital().BuscarCertificadoDigital(chaveCertificado);
            }
            catch (Exception)
            {
                return new CertificadoDigital().AbrirTelaSelecao();
            }
        }
    }
}
