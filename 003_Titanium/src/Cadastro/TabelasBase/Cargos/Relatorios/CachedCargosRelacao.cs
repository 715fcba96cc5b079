/*
 * Crystal Reports cache wrapper for the job-position listing. Its ICachedReport members mark the
 * report as cacheable with the default timeout and no shared database logon. CreateReport hands
 * out a fresh CargosRelacao sited on the same container as this component. The property setters
 * discard assigned values, so these settings cannot be changed.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using System.ComponentModel;
using System.Drawing;

namespace Titanium.Cadastro.TabelasBase.Cargos.Relatorios {
    
    /// <summary>
    /// Summary description for CachedCargosRelacao.
    /// </summary>
    [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCargosRelacao : Component, ICachedReport {
        
        public CachedCargosRelacao() {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        public virtual ReportDocument CreateReport() {
            CargosRelacao rpt = new CargosRelacao();
            // Copying Site lets the new report see the same container and services as this
            // component.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // The default cache key - no customization
            return null;
        }        
    }
}
