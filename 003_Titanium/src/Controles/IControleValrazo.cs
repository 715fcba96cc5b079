using System.Windows;

namespace Titanium.Controles
{
    /// <summary>
    /// An input control of the detail screens: they validate it, paint its border and switch
    /// editing on and off through these members.
    /// </summary>
    public interface IControleValrazo
    {
        bool getValid();

        string getMensagemErro();

        /// <summary>Paints the border from the validation state; controls also hook it to LostFocus.</summary>
        void ModificaBordas(object sender, RoutedEventArgs e);

        void defineEditavel(bool isEditavel);
    }
}
