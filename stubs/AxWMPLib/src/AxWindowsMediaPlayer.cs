// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer, with its
// WMPLib.IWMPSettings), a Windows component that no registry serves: only the members that
// 013 DocsVideo's Windoc calls (OcxState, settings.autoStart, URL). It plays nothing: it keeps the
// address it is given and shows it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WMPLib
{
	/// <summary>The player's settings: whether a new address starts playing by itself.</summary>
	public interface IWMPSettings
	{
		bool autoStart { get; set; }
	}
}

namespace AxWMPLib
{
	public class AxWindowsMediaPlayer : Control, ISupportInitialize
	{
		class Settings : WMPLib.IWMPSettings
		{
			public bool autoStart { get; set; } = true;
		}

		readonly Settings _Settings = new Settings();
		string _URL = "";

		/// <summary>The ActiveX state of the designer (none for this stand-in).</summary>
		public AxHost.State OcxState { get; set; }

		public WMPLib.IWMPSettings settings { get { return _Settings; } }

		/// <summary>The address of the media to play ("" for none).</summary>
		public string URL
		{
			get { return _URL; }
			set
			{
				_URL = value ?? "";
				Invalidate();
			}
		}

		public AxWindowsMediaPlayer()
		{
			BackColor = Color.Black;
			ForeColor = Color.White;
		}

		public void BeginInit() { }

		public void EndInit() { }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, _URL, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}
	}
}
