/*
 * Strongly typed wrapper around the embedded Crystal Reports file CargosRelacao.rpt. The resource
 * names tell ReportClass which embedded report to load. The Section and Parameter properties give
 * named access to the report's sections and parameter fields by fixed position. Setters of the
 * overridden properties ignore assignments, so the resource cannot be redirected at run time.
 */
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios {
    /// <summary>
    /// Summary description for CargosRelacao.
    /// </summary>
    public class CargosRelacao : ReportClass {
        
        public CargosRelacao() {
        }
        
        public override string ResourceName {
            get {
                // Only the file name; FullResourceName below adds the namespace prefix the
                // embedded resource is stored under.
                return "CargosRelacao.rpt";
            }
            set {
                // do nothing
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }

        public override string FullResourceName {
            get {
                // Must match the manifest resource name of the .rpt, which is the project's
                // default namespace plus its folder path, so moving or renaming the file or folder
                // requires this string to change with it.
                return "Titanium.Cadastro.TabelasBase.Cargos.Relatorios.CargosRelacao.rpt";
            }
            set {
                // do nothing
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section1 {
            get {
                // Sections are taken by index, so Section1 through Section5 map to positions 0 to
                // 4 in the order the .rpt defines them; if the report has fewer sections, the
                // higher getters fail.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario {
            get {
                // Parameters are likewise looked up by position, from nomeUsuario at index 0 to
                // versaoSistema at index 4, so reordering or inserting parameters in the .rpt
                // shifts every property after that point onto the wrong field.
                return this.DataDefinition.ParameterFields[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa {
            get {
                return this.DataDefinition.ParameterFields[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa {
            get {
                return this.DataDefinition.ParameterFields[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get {
                return this.DataDefinition.ParameterFields[4];
            }
        }
    }
}
