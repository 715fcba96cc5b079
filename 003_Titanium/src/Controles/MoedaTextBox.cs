/*
 * Configures a right-to-left TextBox that selects all its text when it gains focus or is clicked,
 * and that turns the Enter key into a move to the next focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Titanium.Controles
{
    internal partial class MoedaTextBox : TextBox, IControleValrazo
    {

        public MoedaTextBox()
        {
            AutoWordSelection = true;
            // Right-to-left flow keeps the typed text against the right edge of the box.
            FlowDirection = FlowDirection.RightToLeft;
            GotFocus += MoedaTextBox_GotFocus;
            PreviewKeyDown += tabularComTeclaEnter;
            Loaded += verificaValidade;
            LostFocus += ModificaBordas;
            MouseDown += MoedaTextBox_MouseDown;

        }

        private void MoedaTextBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectAll();
        }

        public void MoedaTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void tabularComTeclaEnter(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            // Handled is left false, so the Enter press keeps routing after focus has moved on.
            if (e.Key == Key.Return)
            {
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
