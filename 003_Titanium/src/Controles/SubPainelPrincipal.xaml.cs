using System.Windows;
using System.Windows.Controls;

namespace Titanium.Controles
{
    /**
     * Classe que representa o sub painel (os subbotões) do Painel Principal.
     */
    public class SubPainelPrincipal : WrapPanel
    {
        /// <summary>
        /// Vertical wrapping with a fixed 510 height starts a new column of sub-buttons once that
        /// height is filled.
        /// </summary>
        public SubPainelPrincipal()
        {
            Orientation = Orientation.Vertical;
            Height = 510;
            Margin = new Thickness(3, 2, 3, 0);
        }
    }
}
