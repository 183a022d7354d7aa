using System;
using System.Windows;
using System.Windows.Interop;

namespace Fentenor.Plugin.Infrastructure.BoundaryHelper
{
    /// <summary>
    /// Lets a WPF window own a WinForms dialog: the window's handle as an IWin32Window.
    /// </summary>
    public class Wpf32Window : System.Windows.Forms.IWin32Window
    {
        public Wpf32Window(Window window)
        {
            Handle = new WindowInteropHelper(window).Handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
