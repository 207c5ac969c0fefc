using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Rensaren.Tests
{
	/// <summary>
	/// What an X display shows, read from outside the program through libX11 (as xwininfo does):
	/// the window tree with each window's name (WM_NAME, which Mono gives every control
	/// from its text) and place; and the button clicks a user makes, sent as X events.
	/// </summary>
	static class X11
	{
		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
		[DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
		[DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint n);
		[DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
		[DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
		[DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr d, IntPtr w, out XWindowAttributes a);
		[DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, ref XEvent e);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);
		[DllImport("libX11.so.6")] static extern IntPtr XSetErrorHandler(XErrorHandler h);

		delegate int XErrorHandler(IntPtr d, IntPtr e);

		/// <summary>
		/// A window closed between XQueryTree and XGetWindowAttributes answers BadWindow: Xlib's
		/// default handler would end the whole test host, so the error is only ignored.
		/// </summary>
		static readonly XErrorHandler Ignorer = (d, e) => 0;

		static X11()
		{
			XSetErrorHandler(Ignorer);
		}

		[StructLayout(LayoutKind.Sequential)]
		struct XWindowAttributes { public int x, y, width, height, border_width, depth; public IntPtr visual, root; public int c_class, bit_gravity, win_gravity, backing_store; public IntPtr backing_planes, backing_pixel; public int save_under; public IntPtr colormap; public int map_installed, map_state; public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask; public int override_redirect; public IntPtr screen; }

		[StructLayout(LayoutKind.Sequential)]
		struct XButtonEvent { public int type; public IntPtr serial; public int send_event; public IntPtr display, window, root, subwindow, time; public int x, y, x_root, y_root; public uint state, button; public int same_screen; }

		[StructLayout(LayoutKind.Explicit, Size = 192)]
		struct XEvent { [FieldOffset(0)] public XButtonEvent Button; }

		public class Fenetre
		{
			public IntPtr Id;
			public string Nom;
			public int X, Y, Largeur, Hauteur;
			public bool Visible;
			public List<Fenetre> Enfants = new List<Fenetre>();

			/// <summary>This window and those under it, depth first.</summary>
			public IEnumerable<Fenetre> Toutes()
			{
				yield return this;
				foreach (Fenetre e in Enfants)
					foreach (Fenetre f in e.Toutes())
						yield return f;
			}
		}

		/// <summary>The mapped top-level windows of the display, each with the windows under it.</summary>
		public static List<Fenetre> Fenetres(string Display)
		{
			IntPtr d = XOpenDisplay(Display);
			if (d == IntPtr.Zero)
				throw new InvalidOperationException("X display " + Display);
			try
			{
				return _Enfants(d, XDefaultRootWindow(d)).FindAll(f => f.Visible);
			}
			finally
			{
				XCloseDisplay(d);
			}
		}

		static List<Fenetre> _Enfants(IntPtr d, IntPtr w)
		{
			List<Fenetre> l = new List<Fenetre>();
			IntPtr root, parent, children;
			uint n;
			if (XQueryTree(d, w, out root, out parent, out children, out n) == 0)
				return l;
			IntPtr[] ids = new IntPtr[n];
			if (n > 0)
			{
				Marshal.Copy(children, ids, 0, (int)n);
				XFree(children);
			}
			foreach (IntPtr c in ids)
			{
				Fenetre f = new Fenetre { Id = c };
				IntPtr name;
				if (XFetchName(d, c, out name) != 0 && name != IntPtr.Zero)
				{
					int len = 0;
					while (Marshal.ReadByte(name, len) != 0)
						len++;
					byte[] b = new byte[len];
					Marshal.Copy(name, b, 0, len);
					f.Nom = Encoding.UTF8.GetString(b);
					XFree(name);
				}
				XWindowAttributes a;
				if (XGetWindowAttributes(d, c, out a) != 0)
				{
					f.X = a.x;
					f.Y = a.y;
					f.Largeur = a.width;
					f.Hauteur = a.height;
					f.Visible = a.map_state == 2;
				}
				f.Enfants = _Enfants(d, c);
				l.Add(f);
			}
			return l;
		}

		/// <summary>
		/// A left click at (x, y) of window w: Mono takes the button events of the window that
		/// draws a control (the one under the control's named window).
		/// </summary>
		public static void Clic(string Display, IntPtr w, int x, int y)
		{
			IntPtr d = XOpenDisplay(Display);
			try
			{
				foreach (int Type in new[] { 4, 5 })
				{
					XEvent e = new XEvent();
					e.Button.type = Type;
					e.Button.send_event = 1;
					e.Button.display = d;
					e.Button.window = w;
					e.Button.root = XDefaultRootWindow(d);
					e.Button.x = x;
					e.Button.y = y;
					e.Button.button = 1;
					e.Button.same_screen = 1;
					if (Type == 5)
						e.Button.state = 1 << 8;
					XSendEvent(d, w, true, (IntPtr)(Type == 4 ? 1 << 2 : 1 << 3), ref e);
				}
				XFlush(d);
			}
			finally
			{
				XCloseDisplay(d);
			}
		}
	}
}
