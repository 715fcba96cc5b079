/*
 * Adds an extension method that gives a WPF PasswordBox a fixed size, font and border. It
 * highlights the box with a green background and bold text while it has focus, and uses Up, Down
 * and Enter to move focus between fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    public static class PasswordBox
    {
        /// <summary>
        /// The parameter type is fully qualified because this static class has the same name as the
        /// WPF control.
        /// </summary>
        public static void FormataPasswordBox(this System.Windows.Controls.PasswordBox passwordBox)
        {
            passwordBox.FlowDirection = FlowDirection.LeftToRight;
            passwordBox.VerticalContentAlignment = VerticalAlignment.Center;
            passwordBox.Height = 30;
            passwordBox.FontSize = 16;
            passwordBox.BorderBrush = (Brush)new BrushConverter().ConvertFromString("#FF7F9DB9");

            passwordBox.GotFocus += (o, args) =>
            {
                passwordBox.SelectAll();
                passwordBox.Background = (Brush)new BrushConverter().ConvertFromString("#FF8DFF8D");
                passwordBox.FontWeight = FontWeights.Bold;
            };

            passwordBox.PreviewKeyDown += (o, args) =>
            {
                var element = args.OriginalSource as UIElement;
                if (args.Key == Key.Up)
                {
                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    // Handled stops the key from reaching the box after focus has already left it.
                    args.Handled = true;
                }
                if (args.Key == Key.Down || args.Key == Key.Return)
                {

                    element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    args.Handled = true;
                }
            };

            // Undoes the GotFocus highlight: the background becomes white, the border returns to
            // the colour set above and the weight returns to normal.
            passwordBox.LostFocus += (o, args) =>
            {
                passwordBox.Background = (Brush)Brushes.White;
                passwordBox.BorderBrush = (Brush)new BrushConverter().ConvertFromString("#FF7F9DB9");
                passwordBox.FontWeight = FontWeights.Normal;
            };
        }
    }
}
