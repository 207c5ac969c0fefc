/*
 * Caches PDFsharp fonts keyed by PFont (name, size, style), creating each with Unicode encoding
 * and default embedding on first request. Get returns only the font, and GetFontData returns the
 * entry with its lazily measured line height. Both use one shared dictionary under a lock.
 * ClearTemporary keeps the fonts but drops the cached heights so they are measured again.
 */
using System.Collections.Generic;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Pdf;

namespace VReport.Formaters.PrintableUtils
{
	public class PrintableFontStyle
	{
		/// <summary>
		/// Registers the machine font resolver once, before this type is first used, so the
		/// registration comes before any font created here.
		/// </summary>
		static PrintableFontStyle() { Utilitaires.MachineFontResolver.Register(); }
		public class FontData
		{
			public XFont Font;

            private double _BaseLineHeight;
            /// <summary>
            /// Measures Font.GetHeight on the first call and caches it; gfx is not used. Zero also
            /// means "not measured", so a font whose height is 0 is measured again on every call.
            /// </summary>
            public double BaseLineHeight(XGraphics gfx)
            {
                if (_BaseLineHeight == 0)
                {
                    _BaseLineHeight = this.Font.GetHeight();
                }

                return _BaseLineHeight;
            }

            public void ResetBaseLine()
            {
                _BaseLineHeight = 0;
            }

            public FontData(XFont Font)
            {
                this.Font = Font;
            }
		}

		#region Internal Dictionary
		/// <summary>
		/// Requests that share a PFont key share one XFont and one cached line height.
		/// </summary>
		readonly Dictionary<PFont, FontData> _InternalDictionary = new Dictionary<PFont, FontData>();
		#endregion

		public PrintableFontStyle()
		{
			
		}

		public void Clear()
		{
			_InternalDictionary.Clear();
		}

		public XFont Get(string Name, double Size, System.Drawing.FontStyle Style)
		{
			return this.Get(new PFont(Name, Size, Style));
		}

		public XFont Get(string Name, double Size, XFontStyle Style)
		{
			return this.Get(new PFont(Name, Size, Style));
		}

		public XFont Get(PFont Header)
		{
			lock (_InternalDictionary)
			{
				if (_InternalDictionary.ContainsKey(Header))
				{
					return _InternalDictionary[Header].Font;
				}
				else
				{
					XPdfFontOptions opts = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

					FontData data = new FontData(new XFont(Header.Name, Header.Size, Header.Style, opts));

					_InternalDictionary.Add(Header, data);

					return data.Font;
				}
			}
		}

		/// <summary>
		/// Same look-up-or-create step as Get(PFont), but returns the whole entry, which gives
		/// access to BaseLineHeight.
		/// </summary>
		public FontData GetFontData(PFont Header)
		{
			lock (_InternalDictionary)
			{
				if (_InternalDictionary.ContainsKey(Header))
				{
					return _InternalDictionary[Header];
				}
				else
				{
					XPdfFontOptions opts = new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.Default);

					FontData data = new FontData(new XFont(Header.Name, Header.Size, Header.Style, opts));

					_InternalDictionary.Add(Header, data);

					return data;
				}
			}
		}

        /// <summary>
        /// Resets every cached line height under the lock; the XFont objects stay cached.
        /// </summary>
        public void ClearTemporary()
        {
            lock (_InternalDictionary)
            {
                foreach (var Entry in _InternalDictionary)
                {
                    Entry.Value.ResetBaseLine();
                }
            }
        }
	}
}
