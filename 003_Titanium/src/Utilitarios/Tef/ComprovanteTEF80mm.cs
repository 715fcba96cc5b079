using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Utilitarios.Tef
{
    /// <summary>
    /// Typed wrapper over the embedded ComprovanteTEF80mm.rpt, which prints the textoComprovante
    /// parameter; Report keeps its paper size because the name contains "80mm". The .rpt design is not
    /// in the tree, so loading fails until it is added under the name below.
    /// </summary>
    public class ComprovanteTEF80mm : ReportClass
    {
        public ComprovanteTEF80mm()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "ComprovanteTEF80mm.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Utilitarios.Tef.ComprovanteTEF80mm.rpt"; }
            set { }
        }
    }
}
