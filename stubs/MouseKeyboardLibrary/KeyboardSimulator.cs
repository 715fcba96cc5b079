// Stand-in for MouseKeyboardLibrary (not served): KeyboardSimulator puts key strokes into the
// system input stream through user32 keybd_event, so the focused control gets them as if typed
// (callers turn Enter into Tab, send Shift+Tab, Home, Escape...). Windows only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MouseKeyboardLibrary
{
    public static class KeyboardSimulator
    {
        private const uint KEYEVENTF_EXTENDEDKEY = 0x1, KEYEVENTF_KEYUP = 0x2;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        public static void KeyDown(Keys key)
        {
            foreach (byte vk in Teclas(key))
                Envia(vk, 0);
        }

        public static void KeyUp(Keys key)
        {
            foreach (byte vk in Teclas(key).Reverse())
                Envia(vk, KEYEVENTF_KEYUP);
        }

        public static void KeyPress(Keys key)
        {
            KeyDown(key);
            KeyUp(key);
        }

        // Keys.Shift/Control/Alt are modifier flags, not virtual keys: they become the matching
        // modifier keys, pressed before the key itself.
        private static IEnumerable<byte> Teclas(Keys key)
        {
            if ((key & Keys.Control) != 0) yield return (byte)Keys.ControlKey;
            if ((key & Keys.Shift) != 0) yield return (byte)Keys.ShiftKey;
            if ((key & Keys.Alt) != 0) yield return (byte)Keys.Menu;
            if ((key & Keys.KeyCode) != 0) yield return (byte)(key & Keys.KeyCode);
        }

        // Page, End/Home, arrows, Insert and Delete are extended keys; without the flag they
        // would read as the numeric keypad ones.
        private static void Envia(byte vk, uint flags)
        {
            bool estendida = vk >= (byte)Keys.PageUp && vk <= (byte)Keys.Delete;
            keybd_event(vk, 0, flags | (estendida ? KEYEVENTF_EXTENDEDKEY : 0), UIntPtr.Zero);
        }
    }
}
