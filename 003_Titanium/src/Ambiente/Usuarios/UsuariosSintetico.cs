/*
 * Exposes the Crystal Reports report UsuariosSintetico.rpt as a typed class, embedded under the
 * Titanium.Ambiente.Usuarios namespace. Its properties reach the report's sections and parameter
 * fields by position. A companion component tells the Crystal Reports cache how to create and keep
 * instances of it. The section and parameter indexes must follow the order inside the .rpt file,
 * so changing the report's layout or parameter order means changing these properties too.
 */
namespace Titanium.Ambiente.Usuarios
{
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;


    /// <summary>
    /// Typed wrapper whose resource properties point the Crystal Reports engine at the embedded
    /// report definition.
    /// </summary>
    public class UsuariosSintetico : ReportClass
    {
        public UsuariosSintetico()
        {
        }

        /// <summary>
        /// The resource names are fixed, and their setters ignore any value, so the class always
        /// loads the same embedded report.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "UsuariosSintetico.rpt";
            }
            set
            {
                // Cannot set ResourceName for a typed Report Class
            }
        }

        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // Cannot set NewGenerator for a typed Report Class
            }
        }

        public override string FullResourceName
        {
            get
            {
                // Must equal the default namespace plus the file name of the embedded .rpt; if the
                // file is renamed or moved, the report resource can no longer be matched.
                return "Titanium.Ambiente.Usuarios.UsuariosSintetico.rpt";
            }
            set
            {
                // Cannot set FullResourceName for a typed Report Class
            }
        }

        /// <summary>
        /// Section1 through Section5 return Sections[0] to Sections[4]. The attributes hide them
        /// from the property grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return base.ReportDefinition.Sections[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return base.ReportDefinition.Sections[1];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return base.ReportDefinition.Sections[2];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return base.ReportDefinition.Sections[3];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return base.ReportDefinition.Sections[4];
            }
        }

        /// <summary>
        /// Parameter fields are read by index 0 to 5. Each property returns whatever field sits at
        /// its index, so reordering the report's parameters changes what every property returns
        /// regardless of its name.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[0]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[1]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[2]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[3]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_versaoSistema
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[4]));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_tipoRelacionamento
        {
            get
            {
                return ((CrystalDecisions.Shared.IParameterField)(base.DataDefinition.ParameterFields[5]));
            }
        }
    }

    /// <summary>
    /// Implements ICachedReport so the Crystal Reports cache can create and reuse instances of
    /// UsuariosSintetico.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedUsuariosSintetico : Component, ICachedReport
    {
        public CachedUsuariosSintetico()
        {
        }

        /// <summary>
        /// Reports always say they can be cached, and the setter ignores assigned values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            // Database logon information is not shared between cached instances; the setter
            // ignores values.
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default cache timeout; the setter ignores values.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            UsuariosSintetico rpt = new UsuariosSintetico();
            // The new report takes this component's Site, so it belongs to the same container as
            // the component that created it.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No customized cache key is supplied; every request gets null.
            string key = null;
            return key;
        }
    }
}
