using System.Windows.Controls;
using System.Windows.Input;

namespace Titanium.Controles
{
    /// <summary>
    /// Grade para digitação nas células: Enter confirma a célula e passa para a seguinte, como o
    /// Tab, em vez de descer uma linha.
    /// </summary>
    public class DataGridEditavel : DataGrid
    {
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None && e.InputSource != null)
            {
                e.Handled = true;
                InputManager.Current.ProcessInput(new KeyEventArgs(e.KeyboardDevice, e.InputSource, e.Timestamp, Key.Tab) { RoutedEvent = Keyboard.KeyDownEvent });
                return;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
