/*
 * Supplies Crystal Reports with cached instances of RelatorioPlanoContaOperacional through
 * ICachedReport. The settings are fixed: caching on, database logon not shared, timeout
 * CachedReportConstants.DEFAULT_TIMEOUT; their setters discard any value. CreateReport builds a
 * fresh report carrying this component's Site.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Titanium.Cadastro.ContaOperacional.Relatorios
{
  /// <summary>
  /// Class that provides caching service for the instances of the RelatorioPlanoContaOperacional class.
  /// </summary>
  [ToolboxBitmap( typeof( ExportOptions ), "report.bmp" )]
  public class CachedRelatorioPlanoContaOperacional : Component, ICachedReport
  {

    public CachedRelatorioPlanoContaOperacional()
    {
    }

    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public virtual bool IsCacheable { get { return true; } set { } }

    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public virtual bool ShareDBLogonInfo { get { return false; } set { } }

    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public virtual TimeSpan CacheTimeOut { get { return CachedReportConstants.DEFAULT_TIMEOUT; } set { } }

    public virtual ReportDocument CreateReport()
    {
      RelatorioPlanoContaOperacional rpt = new RelatorioPlanoContaOperacional();
      // Passing Site keeps the new report attached to the same container as this component.
      rpt.Site = this.Site;
      return rpt;
    }

    /// <summary>
    /// Always returns null, so no request data goes into a custom cache key.
    /// </summary>
    public virtual string GetCustomizedCacheKey( RequestContext request )
    {
      string key = null;
      return key;
    }
  }
}
