/*
 * Supplies the time-card report to Crystal Reports' report-source caching through ICachedReport.
 * Each CreateReport call builds a new FichaPonto and copies this component's Site onto it. Caching
 * is on, database logon is not shared, and the timeout is the library default. Returning null as
 * the custom key leaves key calculation to the library, and every setter discards its value.
 */
namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    using System;
    using System.ComponentModel;
    using CrystalDecisions.Shared;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;

    /// <summary>
    /// Summary description for CachedFichaPonto.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedFichaPonto : Component, ICachedReport
    {
        #region Constructors
        public CachedFichaPonto()
        {
        }
        #endregion

        #region ICachedReport Members

        #region IsCacheable Property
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
                // do nothing
            }
        }
        #endregion

        #region ShareDBLogonInfo Property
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
                // do nothing
            }
        }
        #endregion

        #region CacheTimeOut Property
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's DEFAULT_TIMEOUT constant. The setter ignores assignments, so
                // the timeout cannot be changed per instance.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }
        #endregion

        #region CreateReport Method
        public virtual ReportDocument CreateReport()
        {
            FichaPonto rpt = new FichaPonto();
            // Passing the Site places the new report in the same component container as this
            // wrapper.
            rpt.Site = Site;
            return rpt;
        }
        #endregion

        #region GetCustomizedCacheKey Method
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default cache key (when 'null' is returned) is calculated by CrystalDecisions.ReportSource.
            // You can provide your own key using request.ReportSourceType and other RequestContext information 
            return null;
        }
        #endregion

        #endregion

    }
}
