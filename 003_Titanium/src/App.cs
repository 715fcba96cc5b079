using System;
using System.Windows;
using System.Windows.Input;

namespace Titanium
{
    /// <summary>
    /// What the library needs of the running program. Titanium cannot see the exe's Application
    /// class, so the main window is registered here by the exe once the user is validated.
    /// </summary>
    public static class App
    {
        private static Cursor araraCursor;

        public static Window TelaPrincipal;

        /// <summary>
        /// The busy cursor, loaded from this assembly on first use.
        /// </summary>
        public static Cursor AraraCursor => araraCursor ?? (araraCursor = new Cursor(Application.GetResourceStream(new Uri("pack://application:,,,/Titanium;component/Images/arara.ani", UriKind.RelativeOrAbsolute)).Stream));

        public static Application Current => Application.Current;
    }
}
