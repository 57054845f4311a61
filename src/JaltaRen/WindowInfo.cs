/*
 * Plain record of one window's handle, title, class name and visibility.
 */
using System;

namespace JaltaRen
{
    public class WindowInfo
    {
        public IntPtr hWnd { get; set; }
        public string szWindowName { get; set; }
        public string szClassName { get; set; }
        public bool isVisible { get; set; }
    }
}
