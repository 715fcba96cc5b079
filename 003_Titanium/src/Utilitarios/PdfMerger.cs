/*
 * Declares a class that holds nothing but an empty parameterless constructor.
 */
using System.Windows;

namespace Titanium.Utilitarios
{
    public class PdfMerger
    {
        public PdfMerger() { }
    }
}
