using CrystalDecisions.CrystalReports.Engine;

namespace SyvoVio.Cadastro.RotasDestinos.Relatorios
{
    /// <summary>
    /// Typed wrapper over the embedded RelatorioTabelaDePrecos.rpt, fed a list of ItemRotaDestino. The
    /// .rpt design is not in the tree, so loading fails until it is added under the name below.
    /// </summary>
    public class RelatorioTabelaDePrecos : ReportClass
    {
        public RelatorioTabelaDePrecos()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "RelatorioTabelaDePrecos.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "SyvoVio.Cadastro.RotasDestinos.Relatorios.RelatorioTabelaDePrecos.rpt"; }
            set { }
        }
    }
}
