using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Cadastro.CentroDeCustos.Relatorios
{
    /// <summary>
    /// Typed wrapper over the embedded ListagemCentroDeCustos.rpt, read through ODBC. The .rpt design
    /// is not in the tree, so loading fails until it is added under the name below.
    /// </summary>
    public class ListagemCentroDeCustos : ReportClass
    {
        public ListagemCentroDeCustos()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "ListagemCentroDeCustos.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Cadastro.CentroDeCustos.Relatorios.ListagemCentroDeCustos.rpt"; }
            set { }
        }
    }
}
