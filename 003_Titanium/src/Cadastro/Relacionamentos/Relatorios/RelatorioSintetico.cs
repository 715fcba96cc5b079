using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Cadastro.Relacionamentos.Relatorios
{
    /// <summary>
    /// Typed wrapper over the embedded RelatorioSintetico.rpt, fed a list of relatorioRelacionamento.
    /// The .rpt design is not in the tree, so loading fails until it is added under the name below.
    /// </summary>
    public class RelatorioSintetico : ReportClass
    {
        public RelatorioSintetico()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "RelatorioSintetico.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Cadastro.Relacionamentos.Relatorios.RelatorioSintetico.rpt"; }
            set { }
        }
    }
}
