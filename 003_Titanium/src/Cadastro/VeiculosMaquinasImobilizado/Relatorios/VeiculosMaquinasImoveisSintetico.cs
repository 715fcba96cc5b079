using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios
{
    /// <summary>
    /// Typed wrapper over the embedded VeiculosMaquinasImoveisSintetico.rpt, fed the window's local
    /// list. The .rpt design is not in the tree, so loading fails until it is added under the name
    /// below.
    /// </summary>
    public class VeiculosMaquinasImoveisSintetico : ReportClass
    {
        public VeiculosMaquinasImoveisSintetico()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "VeiculosMaquinasImoveisSintetico.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios.VeiculosMaquinasImoveisSintetico.rpt"; }
            set { }
        }
    }
}
