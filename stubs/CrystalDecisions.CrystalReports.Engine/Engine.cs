// Stand-in for Crystal Reports' CrystalDecisions.CrystalReports.Engine (not served). No .rpt is
// loaded or rendered: a report keeps the data source, parameters, connection and print options it
// is given, so the project's report code runs; printing and exporting throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public IEnumerable DataSource { get; private set; }

        public ParameterFields ParameterFields { get; } = new ParameterFields();

        public List<ConnectionInfo> DataSourceConnections { get; } = new List<ConnectionInfo> { new ConnectionInfo() };

        public PrintOptions PrintOptions { get; } = new PrintOptions();

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public DataDefinition DataDefinition { get; }

        public ReportDocument()
        {
            DataDefinition = new DataDefinition(ParameterFields);
        }

        public void SetDataSource(IEnumerable dados)
        {
            DataSource = dados;
        }

        /// <summary>
        /// Replaces the values of the named parameter, adding it when new. An array gives one
        /// value per element (multi-valued parameter).
        /// </summary>
        public void SetParameterValue(string nome, object valor)
        {
            var campo = ParameterFields.FirstOrDefault(p => p.Name == nome);
            if (campo == null)
                ParameterFields.Add(campo = new ParameterField { Name = nome });
            campo.CurrentValues.Clear();
            foreach (var item in valor as object[] ?? new[] { valor })
                campo.CurrentValues.Add(new ParameterDiscreteValue { Value = item });
        }

        public void PrintToPrinter(int copias, bool agrupadas, int paginaInicial, int paginaFinal)
        {
            throw new NotSupportedException("Impressão de relatórios indisponível: não há motor de relatórios.");
        }

        public void ExportToDisk(ExportFormatType formato, string arquivo)
        {
            throw new NotSupportedException("Exportação de relatórios indisponível: não há motor de relatórios.");
        }
    }

    /// <summary>Base of the typed report classes, which name their embedded .rpt.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public virtual string FullResourceName { get; set; }
    }

    public class PrintOptions
    {
        public PaperOrientation PaperOrientation { get; set; } = PaperOrientation.Portrait;
        public PaperSize PaperSize { get; set; }
        public string PrinterName { get; set; }
        public int PageContentWidth { get; set; }
        public int PageContentHeight { get; set; }
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }
    }

    /// <summary>Sections come from the .rpt layout, so there are none here.</summary>
    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Sections : List<Section>
    {
    }

    public class Section
    {
    }

    /// <summary>The report's parameter fields, in the order they were set.</summary>
    public class DataDefinition
    {
        public ParameterFields ParameterFields { get; }

        public DataDefinition(ParameterFields parametros)
        {
            ParameterFields = parametros;
        }
    }
}
