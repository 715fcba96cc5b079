// Stand-in for Crystal Reports' CrystalDecisions.Shared (not served): the parameter, paper,
// export and connection types the report code uses, as plain holders of what they are given.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum PaperOrientation
    {
        DefaultPaperOrientation,
        Portrait,
        Landscape
    }

    public enum PaperSize
    {
        DefaultPaperSize,
        PaperA4
    }

    public enum ExportFormatType
    {
        PortableDocFormat
    }

    /// <summary>Named only as the owner of the toolbox bitmap of the Cached* report classes.</summary>
    public class ExportOptions
    {
    }

    /// <summary>What a report-source cache asks a cached report about; it carries nothing here.</summary>
    public class RequestContext
    {
    }

    /// <summary>What the typed report classes return for their parameters; no member is read.</summary>
    public interface IParameterField
    {
    }

    public class ParameterField : IParameterField
    {
        public string Name { get; set; }

        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    public class ParameterFields : List<ParameterField>
    {
    }

    public class ParameterValues : List<ParameterDiscreteValue>
    {
    }

    public class ParameterDiscreteValue
    {
        public object Value { get; set; }
    }

    /// <summary>The database logon a report is pointed at.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public string UserID { get; private set; }
        public string Password { get; private set; }

        public void SetConnection(string servidor, string banco, string usuario, string senha)
        {
            ServerName = servidor;
            DatabaseName = banco;
            UserID = usuario;
            Password = senha;
        }
    }
}
