// Stand-in for Unimake.Security.Platform (not served): CertificadoDigital finds a certificate in
// the current user's personal store (CurrentUser\My) or lets the user pick one there.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Unimake.Security.Platform
{
    public class CertificadoDigital
    {
        /// <summary>
        /// Looks the certificate up by thumbprint. Throws when it is not in the store, which makes
        /// the caller fall back to AbrirTelaSelecao.
        /// </summary>
        public X509Certificate2 BuscarCertificadoDigital(string chave)
        {
            using (var loja = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                loja.Open(OpenFlags.ReadOnly);
                var encontrados = loja.Certificates.Find(X509FindType.FindByThumbprint, chave, false);
                if (encontrados.Count == 0)
                    throw new Exception("Certificado digital não encontrado: " + chave);
                return encontrados[0];
            }
        }

        /// <summary>
        /// Shows the Windows certificate selection dialog; returns null when the user picks none.
        /// </summary>
        public X509Certificate2 AbrirTelaSelecao()
        {
            using (var loja = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                loja.Open(OpenFlags.ReadOnly);
                var selecionados = X509Certificate2UI.SelectFromCollection(loja.Certificates, "Certificado Digital",
                    "Selecione o certificado digital", X509SelectionFlag.SingleSelection);
                return selecionados.Count > 0 ? selecionados[0] : null;
            }
        }
    }
}
