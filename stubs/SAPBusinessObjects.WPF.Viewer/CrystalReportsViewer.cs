// Stand-in for the Crystal Reports WPF viewer SAPBusinessObjects.WPF.Viewer (not served). It is a
// control usable in XAML that keeps the report and parameters it is given; with no report engine
// it draws nothing.
using System.Windows;
using System.Windows.Controls;
using CrystalDecisions.Shared;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : Control
    {
        public Window Owner { get; set; }

        public ViewerCore ViewerCore { get; } = new ViewerCore();
    }

    public class ViewerCore
    {
        public object ReportSource { get; set; }

        public ParameterFields ParameterFieldInfo { get; set; }

        /// <summary>Nothing is drawn, so there is nothing to zoom.</summary>
        public void Zoom(int percentual)
        {
        }
    }
}
