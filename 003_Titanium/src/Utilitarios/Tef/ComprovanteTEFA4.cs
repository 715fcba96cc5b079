using CrystalDecisions.CrystalReports.Engine;

namespace Titanium.Utilitarios.Tef
{
    /// <summary>
    /// Typed wrapper over the embedded ComprovanteTEFA4.rpt, which prints the textoComprovante
    /// parameter. The .rpt design is not in the tree, so loading fails until it is added under the name
    /// below.
    /// </summary>
    public class ComprovanteTEFA4 : ReportClass
    {
        public ComprovanteTEFA4()
        {
        }

        /// <summary>
        /// The setters ignore their value, so the resource names are fixed. FullResourceName must
        /// equal the namespace plus the file name of the embedded .rpt.
        /// </summary>
        public override string ResourceName
        {
            get { return "ComprovanteTEFA4.rpt"; }
            set { }
        }

        public override bool NewGenerator
        {
            get { return true; }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Utilitarios.Tef.ComprovanteTEFA4.rpt"; }
            set { }
        }
    }
}
