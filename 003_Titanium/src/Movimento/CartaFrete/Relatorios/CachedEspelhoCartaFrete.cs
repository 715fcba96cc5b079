/*
 * Wraps the EspelhoCartaFrete report for Crystal Reports' cached-report mechanism through
 * ICachedReport. It reports itself as cacheable, does not share database logon information, and
 * uses CachedReportConstants.DEFAULT_TIMEOUT as its timeout. All three property setters discard
 * their value, so these settings cannot be changed from outside. Each request gets a fresh report
 * instance from CreateReport.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

namespace Titanium.Movimento.CartaFrete.Relatorios
{
/// <summary>
///Summary description for EspelhoCartaFrete.
///</summary>
[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedEspelhoCartaFrete : Component, ICachedReport 
{
    public CachedEspelhoCartaFrete()
    {
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
        get {return true;}
    	set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
        get {return false;}
        set {}
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
        get {return (CachedReportConstants.DEFAULT_TIMEOUT);}
        set {}
    }

    /// <summary>
    /// Builds a new EspelhoCartaFrete on every call and gives it this component's Site, so the
    /// report takes part in the same design container.
    /// </summary>
    public virtual ReportDocument CreateReport()
    {
        EspelhoCartaFrete rptEspelhoCartaFrete = new EspelhoCartaFrete();
        rptEspelhoCartaFrete.Site=this.Site;

        return (rptEspelhoCartaFrete);
    }

    /// <summary>
    /// Always returns a null key, so no request-specific cache key is supplied.
    /// </summary>
    public virtual String GetCustomizedCacheKey(RequestContext request)
    {
        String key = null;

    return (key);
}
}
}
