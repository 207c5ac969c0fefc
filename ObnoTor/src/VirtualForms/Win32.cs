using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ObnoTor.VirtualForms
{
    #region Structures internes

    /// <summary>
    /// Used to record the character and device-context-related information
    /// that a graphics device interface (GDI) function requires to perform 
    /// painting operations.
    /// </summary>
    /// <summary>
    /// Structure utilisée dans le processus de dessin d'un contrôle
    /// </summary>
    /// <remarks>
    /// Documentation : http://msdn.microsoft.com/library/default.asp?url=/library/en-us/gdi/intropag_6dm0.asp
    /// </remarks>
    internal struct PAINTSTRUCT
    {
        public IntPtr hdc;
        public int fErase;
        public Rectangle rcPaint;
        public int fRestore;
        public int fIncUpdate;
        public int Reserved1;
        public int Reserved2;
        public int Reserved3;
        public int Reserved4;
        public int Reserved5;
        public int Reserved6;
        public int Reserved7;
        public int Reserved8;
    }

    /// <summary>
    /// Pack=1 keeps the four bytes contiguous, making the struct 4 bytes with no padding, as native
    /// blending calls expect.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct BLENDFUNCTION
    {
        /// <summary>
        /// The field order and byte sizes must match the native BLENDFUNCTION layout.
        /// </summary>
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }
    #endregion Structures internes
    #region Structures décrivant les messages

    /// <summary>
    /// Structure décrivant un message Windows
    /// </summary>
    internal struct MSG
    {
        public IntPtr hwnd;
        public int message;
        public IntPtr wParam;
        public IntPtr lParam;
        public int time;
        public int pt_x;
        public int pt_y;
    }
    #endregion Structures décrivant les messages
    /// <summary>
    /// Width and height pair in the native SIZE layout.
    /// </summary>
    internal struct SIZE
    {
        public int cx;
        public int cy;
    }

    internal struct POINT
    {
        public int x;
        public int y;
    }

    /// <summary>
    /// Holds edges rather than a size, so width is right - left.
    /// </summary>
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    public struct LOGBRUSH
    {
        public uint lbStyle;
        public uint lbColor;
        public uint lbHatch;
    }

    /// <summary>
    /// cbSize must hold the size of this struct before it is passed to native code.
    /// </summary>
    internal struct TRACKMOUSEEVENTS
    {
        public uint cbSize;
        public uint dwFlags;
        public IntPtr hWnd;
        public uint dwHoverTime;
    }
}
