/*
 * A Crystal Reports binding for the contact report. ContatosAnalitico points the engine at the
 * embedded ContatosAnalitico.rpt resource and exposes that report's sections and parameters by
 * position. CachedContatosAnalitico is a component through which report-caching code creates fresh
 * ContatosAnalitico instances. The typed accessors only index into the loaded report definition,
 * so their positions must match the layout of the .rpt file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Titanium.Cadastro.Agenda.Relatorios
{
    public class ContatosAnalitico : ReportClass
    {
        public ContatosAnalitico() { }

        #region Propriedades

        /// <summary>
        /// The setters are empty, so assigning ResourceName, NewGenerator or FullResourceName has
        /// no effect; the getters always return the fixed values.
        /// </summary>
        public override string ResourceName
        {
            get { return "ContatosAnalitico.rpt"; }
            set {}
        }

        public override bool NewGenerator
        {
            get { return true; }
            set {}
        }

        /// <summary>
        /// The full manifest name, namespace plus file name, under which the embedded report
        /// resource is looked up.
        /// </summary>
        public override string FullResourceName
        {
            get { return "Titanium.Cadastro.Agenda.Relatorios.ContatosAnalitico.rpt"; }
            set {}
        }

        /// <summary>
        /// Section1 to Section5 map to ReportDefinition.Sections indices 0 to 4, in the order the
        /// sections appear in the report.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get { return this.ReportDefinition.Sections[0]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get { return this.ReportDefinition.Sections[1]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get { return this.ReportDefinition.Sections[2]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get { return this.ReportDefinition.Sections[3]; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get { return this.ReportDefinition.Sections[4]; }
        }

        /// <summary>
        /// Parameters are fetched by position 0 to 3, not by name, so reordering the parameters in
        /// the .rpt changes which field each property returns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_nomeUsuario
        {
            get { return this.DataDefinition.ParameterFields[0]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_caminhoLogo
        {
            get { return this.DataDefinition.ParameterFields[1]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_codiEmpresa
        {
            get { return this.DataDefinition.ParameterFields[2]; }
        }

        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_enderecoEmpresa
        {
            get { return this.DataDefinition.ParameterFields[3]; }
        }
        #endregion
    }
}
        #region Cached Report
	namespace Titanium.Cadastro.Agenda.Relatorios
	{
    /// <summary>
    /// Implements ICachedReport for ContatosAnalitico; every property setter here ignores the
    /// assigned value.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions),"report.bmp")]
    public class CachedContatosAnalitico : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        #region Constructors
        public CachedContatosAnalitico()
        {
        }
        #endregion
        #region ICachedReportImplementation
        /// <summary>
        /// Always reports the report as cacheable.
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

        /// <summary>
        /// Database logon information is not shared between cached instances.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Uses the library's default cache timeout constant.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {

            }
        }

        /// <summary>
        /// Builds a new report on each call and carries this component's Site over to it.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
           ContatosAnalitico rpt = new ContatosAnalitico();
           rpt.Site = this.Site; 
           return rpt;
        }

        /// <summary>
        /// Returns null, so no custom cache key is supplied for any request.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
        #endregion
    }
}
#endregion
