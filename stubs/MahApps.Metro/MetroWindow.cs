// Stand-in for MahApps.Metro (not served). The tree only derives Titanium.Principal from
// MetroWindow and calls no Metro member, so a plain Window is enough.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
