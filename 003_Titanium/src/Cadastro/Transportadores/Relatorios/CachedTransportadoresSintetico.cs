/*
 * Cache wrapper that lets Crystal Reports keep TransportadoresSintetico in its report cache. It
 * declares the report cacheable, with the default timeout and no shared database logon, and
 * CreateReport builds a fresh report instance for each request.
 */
using System;
using System.ComponentModel;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing;

namespace Titanium.Cadastro.Transportadores.Relatorios
{
[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedTransportadoresSintetico : Component, ICachedReport
{
    public CachedTransportadoresSintetico()
    {
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
        get { return true; }
        // These setters are empty, so the values stay fixed whatever a designer or caller assigns.
        set { }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
        get { return false; }
        set { }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
        get { return CachedReportConstants.DEFAULT_TIMEOUT; }
        set { }
    }
    
    public virtual ReportDocument CreateReport()
    {
        TransportadoresSintetico rpt = new TransportadoresSintetico();
        // The new report takes this component's Site, so it is sited in the same container as this
        // component.
        rpt.Site = Site;
        return rpt;
    }
    
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
        // The default cache key is produced internally
        // By returning null, the default cache key will be used.
        string key = null;
        
        return key;
    }
}
}
