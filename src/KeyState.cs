using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace SpaceRocks
{
    /// <summary>
    /// Tells which keys are held now, from the KeyDown and KeyUp events of one element.
    /// </summary>
    public static class KeyState
    {
        private static HashSet<Key> _keysDown = new HashSet<Key>();

        public static void HookEvents(UIElement element)
        {
            element.KeyDown += delegate(object sender, KeyEventArgs e) { _keysDown.Add(e.Key); };
            element.KeyUp += delegate(object sender, KeyEventArgs e) { _keysDown.Remove(e.Key); };
        }

        public static bool GetKeyState(Key key)
        {
            return _keysDown.Contains(key);
        }
    }
}
