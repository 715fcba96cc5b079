/*
 * Builds a fixed-size button that shows a search image taken from the application's resources. It
 * is kept out of the tab order and cannot take focus. A click sends focus to the element just
 * before it in its parent panel, and Enter moves focus onward.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Titanium.Controles
{
    public class PesquisaButton : TitaniumButton
    {
        public PesquisaButton()
        {
            InitializeComponent();
            Content = new StackPanel
            {
                Orientation = System.Windows.Controls.Orientation.Horizontal
            };
            Width = 30;
            Height = 28;
            var bitmap = new BitmapImage();
            // The BeginInit and EndInit calls bracket the UriSource assignment, so the image loads
            // only after its source is set.
            bitmap.BeginInit();
            bitmap.UriSource = new Uri("pack://application:,,,/Titanium;component/Images/findF10.png");
            bitmap.EndInit();
            (Content as StackPanel).Children.Add(new Image()
            {
                Source = bitmap
            });

            Background = System.Windows.Media.Brushes.BlueViolet;
            // With tab stop and focusability both off, keyboard focus stays in the neighbouring
            // field instead of landing on the button.
            IsTabStop = false;
            Focusable = false;
            Margin = new Thickness(0, 0, 0, 0);
            VerticalAlignment = System.Windows.VerticalAlignment.Center;

            Click += ((b, c) =>
             {
                 try
                 {
                     // The button is assumed to follow its input inside a Panel, so its index
                     // minus one gives the previous sibling. If it is the first child, or the
                     // parent is not a Panel, the lookup throws and the empty catch leaves focus
                     // unchanged.
                     if ((this.Parent as Panel).Children[(this.Parent as Panel).Children.IndexOf(this)] != null)
                     {
                         (this.Parent as Panel).Children[(this.Parent as Panel).Children.IndexOf(this) - 1].Focus();
                     }
                 }
                 catch (Exception)
                 {}
             });

            PreviewKeyDown += ((sender, args) =>
            {
                if (args.Key == Key.Return)
                {
                    args.Handled = true;
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            });

        }
    }
}
