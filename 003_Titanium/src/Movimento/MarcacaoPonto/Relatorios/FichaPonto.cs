/*
 * Binds the embedded Crystal Reports layout for the time-card report to a typed ReportClass. The
 * layout is found through its resource names. Typed accessors expose its nine sections and eight
 * parameter fields by fixed position in the report definition's collections. The report window
 * feeds it a list of per-punch rows through SetDataSource and sets the filter-text parameter, and
 * CachedFichaPonto creates fresh instances of it for report-source caching. Every accessor reads
 * by index, so reordering sections or parameters in the layout changes what each property returns.
 */
namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;

    /// <summary>
    /// Summary description for FichaPonto.
    /// </summary>
    public class FichaPonto : ReportClass
    {

        public FichaPonto() : base()
        {
        }

        #region ResourceName Property
        /// <summary>
        /// Short name of the embedded layout. The getter always returns this name and any assigned
        /// value is discarded, so the layout cannot be swapped at run time.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "FichaPonto.rpt";
            }
            set
            {
                // do nothing
            }
        }
        #endregion

        #region NewGenerator Property
        /// <summary>
        /// Always reports true, and assignments are ignored, like the other fixed properties in
        /// this class.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }
        #endregion

		#region FullResourceName Property
		/// <summary>
		/// Fully qualified manifest name: the namespace followed by the file name from
		/// ResourceName. If the .rpt file moves to another folder or namespace, its manifest name
		/// changes and stops matching this string.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "Titanium.Movimento.MarcacaoPonto.Relatorios.FichaPonto.rpt";
			}
			set
			{
                // do nothing
			}
		}
		#endregion

        #region Section Properties
        /// <summary>
        /// Sections are read by index in layout order: two leading sections, the outer group
        /// header, the inner group header, Section3 between the headers and footers, the inner and
        /// outer footers, then two trailing sections. The index, not the property name, decides
        /// which section comes back.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }

        /// <summary>
        /// First group header at index 2. Its footer is GroupFooterSection1 at index 6, so the
        /// second group's header and footer (indexes 3 and 5) nest inside it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Footers close groups innermost first, so the second group's footer (index 5) comes
        /// before the first group's footer (index 6).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        #endregion

        #region Field Mapping methods
        #endregion

        #region Parameter Field Mapping methods
        #endregion

        #region Formula Mapping methods
        #endregion

        #region SubReport Mapping methods
        #endregion

        #region Parameter Field Mapping methods

        /// <summary>
        /// Parameter accessors read DataDefinition.ParameterFields by position 0 to 7. They match
        /// their names only while the layout keeps this parameter order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiFuncionario
        {
            // Employee code sits at index 4. The window in this document filters rows itself and
            // sets only filtroRelatorio, by name.
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dataInicial
        {
            // The start and end of the period occupy indexes 5 and 6.
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_dataFinal
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Last parameter, index 7. It receives the text the window builds from the period and the
        /// optional employee, e.g. "Periodo: &lt;start&gt;  Funcionario:&lt;name&gt;" for a
        /// single-day report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_filtroRelatorio
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        #endregion

    }
}
