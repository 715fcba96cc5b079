/*
 * Plugs the VeiculosMaquinasImoveisSintetico report into the Crystal Reports cache contract,
 * ICachedReport. The cache reads the three properties to decide whether and how long to keep a
 * report. It calls CreateReport for a fresh instance and GetCustomizedCacheKey for the cache key.
 * Each property setter is empty, so the values below cannot be changed from outside.
 */
namespace Titanium.Cadastro.VeiculosMaquinasImobilizado.Relatorios
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using Sections = CrystalDecisions.CrystalReports.Engine.Sections;

    /// <summary>
    /// Summary description for CachedVeiculosMaquinasImoveisSintetico.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedVeiculosMaquinasImoveisSintetico : Component, ICachedReport
    {
        public CachedVeiculosMaquinasImoveisSintetico()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always cacheable; assigning false has no effect because the setter discards the
                // value.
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
            get
            {
                // Each cached instance keeps its own database logon info instead of sharing one
                // set.
                return false;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout rather than a report-specific one.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // A new report object is built on every call, so cached copies never share one
            // instance.
            VeiculosMaquinasImoveisSintetico rpt = new VeiculosMaquinasImoveisSintetico();
            // Hands the new report this component's Site, so it belongs to the same container as
            // its wrapper.
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returning null leaves key generation to the cache.
            string key = null;
            // The default key is generated based on the ReportSource
            // information returned by CriteriaUsedInSelectReport and the user's locale.
            // To customize, return a string that is unique for each
            // saved data set.

            return key;
        }
    }
}
