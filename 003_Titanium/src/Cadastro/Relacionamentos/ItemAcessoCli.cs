/*
 * A plain data holder with no behaviour. It groups one client's certificate holder and validity,
 * company name and CNPJ/CPF, the installed system and database names, several timestamps, licence
 * and company counts, and alert flags.
 */
using System;

namespace Titanium.Cadastro.Relacionamentos
{
    public class ItemAcessocli
    {
        public string nomeClienteValrazo { get; set; }
        public string nomeTitularCertificado { get; set; }
        public string nomeEmpresaFilial { get; set; }
        public string cnpjCpfEmpresaFilial { get; set; }
        public DateTime validadeCertificado { get; set; }
        public DateTime dataVersaoSistema { get; set; }
        public DateTime dataAcessoSistema { get; set; }
        public DateTime dataBackup { get; set; }
        public string nomeSistemaInstalado { get; set; }
        public string nomeBancoDeDados { get; set; }
        /// <summary>
        /// The four counts are short, so each holds values from -32768 to 32767.
        /// </summary>
        public short licencasAutorizadas { get; set; }
        public short licencasAtivas { get; set; }
        public short empresasAutorizadas { get; set; }
        public short empresasAtivas { get; set; }
        /// <summary>
        /// These flags hold no logic of their own; whatever code fills the object sets them.
        /// </summary>
        public bool alertaBackup { get; set; }
        public bool alertaSemLog { get; set; }
        public bool alertaLicenca { get; set; }
        public bool alertaEmpresas { get; set; }
        public bool alertaVersao { get; set; }
    }
}
