/*
 * Strongly typed wrapper over the embedded EspelhoCartaFrete.rpt Crystal Reports definition. The
 * resource-name properties tell the ReportClass base which embedded report to load. The section
 * and parameter properties are shortcuts that reach into ReportDefinition.Sections and
 * DataDefinition.ParameterFields by position. The indexes must therefore match the order in the
 * .rpt file, or a property returns the wrong object or throws when the index is out of range.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;

namespace Titanium.Movimento.CartaFrete.Relatorios
{
    /// <summary>
    ///Summary description for EspelhoCartaFrete.
    ///</summary>
    public class EspelhoCartaFrete : ReportClass
    {
        public EspelhoCartaFrete()
        {
        }

        /// <summary>
        /// ResourceName and FullResourceName must match the embedded resource's name and
        /// namespace-qualified path, or the report cannot be loaded. Their setters discard
        /// assignments.
        /// </summary>
        public override string ResourceName
        {
            get { return "EspelhoCartaFrete.rpt"; }
            set { }
        }

        /// <summary>
        /// Fixed at true; the setter ignores assignments.
        /// </summary>
        public override bool NewGenerator
        {
            get { return (true); }
            set { }
        }

        public override string FullResourceName
        {
            get { return "Titanium.Movimento.CartaFrete.Relatorios.EspelhoCartaFrete.rpt"; }
            set { }
        }


    #region Section Properties

        /// <summary>
        /// Section1 through Section5 map to indexes 0 through 4, so the report definition must have
        /// at least five sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get { return ReportDefinition.Sections[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get { return ReportDefinition.Sections[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get { return ReportDefinition.Sections[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get { return ReportDefinition.Sections[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get { return ReportDefinition.Sections[4]; }
        }

        #endregion
        #region ParameterFields

        /// <summary>
        /// The six parameter accessors map to indexes 0 through 5 in declaration order; for
        /// example, Parameter_cidadeUfEmpresa reads index 5. Reordering parameters in the .rpt file
        /// shifts these mappings silently.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_nomeUsuario
        {
            get { return DataDefinition.ParameterFields[0]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_caminhoLogo
        {
            get { return DataDefinition.ParameterFields[1]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_enderecoEmpresa
        {
            get { return DataDefinition.ParameterFields[2]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_versaoSistema
        {
            get { return DataDefinition.ParameterFields[3]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_codiVenda
        {
            get { return DataDefinition.ParameterFields[4]; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_cidadeUfEmpresa
        {
            get { return DataDefinition.ParameterFields[5]; }
        }


    #endregion
    }
}
