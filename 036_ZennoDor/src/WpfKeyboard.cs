// Stand-in for WPF's System.Windows.Input.Keyboard and Key (PresentationCore, which Mono lacks), the members the
// registry editors call: whether a key is held down now, kept from the key messages of this program's windows.
using System.Collections.Generic;
using System.Windows.Forms;

namespace System.Windows.Input
{
    internal enum Key
    {
        Up = Keys.Up,
        Down = Keys.Down,
        Escape = Keys.Escape,
    }

    internal static class Keyboard
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
        private static readonly HashSet<Keys> down = new HashSet<Keys>();

        static Keyboard() => Application.AddMessageFilter(new KeyFilter());

        public static bool IsKeyDown(Key key)
        {
            lock (down)
                return down.Contains((Keys)key);
        }

        private sealed class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
                lock (down)
                {
                    if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                        down.Add(key);
                    else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                        down.Remove(key);
                }
                return false;
            }
        }
    }
}
