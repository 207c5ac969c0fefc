/*
 * Renders client invoices as printable pages on the PrintableFormater pipeline, one invoice after
 * another in a single report. BeginRender indexes the invoices by number. ControlDataLine watches
 * level-1 data lines to switch the current invoice, and RenderLine turns each switch into the
 * previous invoice's totals block followed by a page-sized jump. Each page gets a header from
 * BeginPage and a supplier footer from EndPage; the header is a full letterhead with client block
 * and logo on an invoice's first page, a short title otherwise. Most drawing methods take an
 * Evaluate or Simulate flag and, when it is set, only measure and return the height they would
 * use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters;
using VReport.ReportDatas;
using TemplateObjet.API;
using VReport.Constantes;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;

namespace EditionsSpec.Facture
{
	///<summary>
	///Format d'edition de facture
	///</summary>
	public class PFormatFacture : PrintableFormater
	{
		/// <summary>
		/// Invoice whose data lines are being rendered now; headers and footers read from it.
		/// BeginPage or ControlDataLine sets it.
		/// </summary>
		private Facture _CurrentFacture = null;
        /// <summary>
        /// Invoice whose totals and VAT stub are due. ControlDataLine moves the outgoing invoice
        /// here on a switch, and OnBeforeEndEdition does the same for the final one.
        /// </summary>
        private Facture _LastFacture = null;
		
		/// <summary>
		/// Culture of the data set captured in BeginRender. GetCulture falls back to it and
		/// EndRender puts it back.
		/// </summary>
		System.Globalization.CultureInfo _OriginalRenderCulture = null;

		/// <summary>
		/// Left edge of the totals box, set by EndEditionRender before any TotalLine call.
		/// </summary>
		private double _TotalX;
		/// <summary>
		/// Width of the label part of the totals box.
		/// </summary>
		private double _TotalFW;
		/// <summary>
		/// Width of the amount part, taken from the last schema column so amounts line up with it.
		/// </summary>
		private double _TotalSW;
		
		///<summary>
		///Default constructor.
		///</summary>
		public PFormatFacture() : base() { }

        ///<summary>
		///Constructor.
		///</summary>
        public PFormatFacture(Factures factures)
            : base() { }	

		///<summary>
		///Get report formater display name.
		///</summary>
		///<returns>Report formater display name.</returns>
		public override string ToString()
        {
            return LoadResources.LoadPack.Translate("Factures clients");
		}
		
		/// <summary>
		/// Uses the client's own culture only when the report's Traduire option is on and the
		/// client has one. Otherwise, and for a null invoice, it returns the culture captured in
		/// BeginRender. Client itself is read without a check, so a non-null invoice must carry a
		/// client.
		/// </summary>
		protected System.Globalization.CultureInfo GetCulture(Facture Facture)
		{
			if(Facture != null && ((Factures)this.Report).OptionsFactures.Traduire == true && Facture.Client.RenderCulture != null)
				return Facture.Client.RenderCulture;
				
			return _OriginalRenderCulture;
		}

		/// <summary>
		/// Invoices indexed by NoFacture, matched against the key of level-1 data lines; rebuilt at
		/// every BeginRender.
		/// </summary>
		private Dictionary<string, Facture> _Factures = new Dictionary<string, Facture>();
		
		public override void BeginRender()
		{
            // Cleared first so a new render keeps no invoice from a previous one. When two
            // invoices share a number, only the first in ListeFactures is kept.
            _Factures.Clear();
            foreach (Facture facture in ((Factures)this.Report).ListeFactures)
            {
                if (!_Factures.ContainsKey(facture.NoFacture))
                    _Factures.Add(facture.NoFacture, facture);                
            }
			
			// Captured before any per-invoice culture change so EndRender can restore it.
			_OriginalRenderCulture = this.ReportDataSet.RenderCulture;
			
			// Reset so that BeginPage takes the first invoice again from the data lines.
			_CurrentFacture = null;
			_LastFacture = null;
			
			// Clears NoBlankBeforeLevel0 and sets NoRepeatHeadersOnPageBreak on the report before
			// the base render starts.
			base.Report.Options &= ~ReportOptions.NoBlankBeforeLevel0;
			base.Report.Options |= ReportOptions.NoRepeatHeadersOnPageBreak;
			
			base.BeginRender();
		}
		
		public override void EndRender()
		{
			base.EndRender();
			// Restored after the base has finished, since BeginPage may have switched to the last
			// invoice's client culture.
			this.ReportDataSet.RenderCulture = _OriginalRenderCulture;
		}
		
		protected override void InitBrushesStylesAndColors()
		{
			base.InitBrushesStylesAndColors();
		}
		/// <summary>
		/// Builds the multi-line postal address. Each non-empty street line goes on its own line,
		/// postcode and upper-cased city share one line, and then comes "Province, COUNTRY". For
		/// example, CP "75001" and Ville "Paris" give "75001 PARIS". The province is written only
		/// when a country is present.
		/// </summary>
		protected string GetAddrBlock(Facture.ContactFacture Contact)
		{
			StringBuilder sb = new StringBuilder();
			if(Contact.Adresse1 != "")
				sb.AppendLine(Contact.Adresse1);
			if(Contact.Adresse2 != "")
				sb.AppendLine(Contact.Adresse2);
			if(Contact.Adresse3 != "")
				sb.AppendLine(Contact.Adresse3);
			if(Contact.CP != "")
			{
				sb.Append(Contact.CP);
				sb.Append(" ");
			}
			if(Contact.Ville != "")
				sb.AppendLine(Contact.Ville.ToUpper());
			if(Contact.Pays != "")
			{
				if(Contact.Province != "")
				{
					sb.Append(FormatString.StylePrenom(Contact.Province));
					sb.Append(", ");
				}
				sb.AppendLine(Contact.Pays.ToUpper());
			}
			return sb.ToString();
		}
        
        /// <summary>
        /// Puts phone and fax on one line, each formatted through DisplayNumber and followed by a
        /// space, then the e-mail on a new line. A contact with only an e-mail yields a string that
        /// starts with a newline.
        /// </summary>
        protected string GetTelBlock(Facture.ContactFacture Contact)
		{
			string res = "";
			string Svld = Contact.Tel1;
			if(Svld != "")
				res += LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Tel.: {0}", RepCommon.ProcedureFormatage.DisplayNumber(this.Report.UserParams, Svld)) + " ";
			Svld = Contact.Fax;
			if(Svld != "")
				res += LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Fax.: {0}", RepCommon.ProcedureFormatage.DisplayNumber(this.Report.UserParams, Svld)) + " ";
			Svld = Contact.Email;
			if(Svld != "")
				res += "\n" + Svld;
			return res;
		}
		
		/// <summary>
		/// Lays out a contact block at XPos with fonts 1.2 times the base size: the bold name,
		/// prefixed by Title when given, then the address, a small gap and the phone block. With
		/// Evaluate set nothing is drawn but the same height is returned, so measuring and drawing
		/// stay in step.
		/// </summary>
		protected double HeaderBlocPut(bool Evaluate, string Title, string Name, string Addr, string Tel, double XPos, double Position, double WidthBlock)
		{
			if(Title != "")
				Name = Title + " " + Name;

			double totalhsize = 0.0;
			XFont XF = Styles.GetFont(new PFontModifier(1.2)).Font;
			XFont XF2 = Styles.GetFont(new PFontModifier(1.2, XFontStyle.Bold)).Font;

			XStringFormat sf = new XStringFormat();
			sf.LineAlignment = XLineAlignment.Center;
			sf.Alignment = XStringAlignment.Near;

			XSize msize = Renderer.MeasureString(Name, XF2, sf);
			if(!Evaluate)
				AdvancedDrawString(Styles, Renderer, Name, XF2, this.Styles.DefaultStyle.BrushForeground, new XRect(XPos, Position, WidthBlock, msize.Height), sf);
			totalhsize = totalhsize + msize.Height;

			msize = CorrectSizeWithMultilines(Addr, XF, sf, WidthBlock, -1.0);
			if(!Evaluate)
				AdvancedMLDrawString(Styles, Renderer, Addr, XF, this.Styles.DefaultStyle.BrushForeground, new XRect(XPos, Position + totalhsize, WidthBlock, msize.Height), sf);
			// The gap after the address is a tenth of the address height; an address 40 points
			// tall leaves 4 points before the phone lines.
			totalhsize = totalhsize + msize.Height + msize.Height/ 10;

			msize = CorrectSizeWithMultilines(Tel, XF, sf, WidthBlock, -1.0);
			if(!Evaluate)
				AdvancedMLDrawString(Styles, Renderer, Tel, XF, this.Styles.DefaultStyle.BrushForeground, new XRect(XPos, Position + totalhsize, WidthBlock, msize.Height), sf);
			totalhsize += msize.Height;
			
			return totalhsize;
		}
		
		/// <summary>
		/// Client block for the first page. When the client has no title and TitreMixe is on, the
		/// translated "M. ou Mme." is used instead. The block runs from IdealX to the right page
		/// edge, with the first name styled and the surname upper-cased.
		/// </summary>
		protected virtual double ClientsHook(bool Evaluate, double Position, double IdealX)
		{
			string Title = FormatString.StylePrenom(_CurrentFacture.Client.Titre);
			if(Title == "" && ((Factures) this.Report).OptionsFactures.TitreMixe == true)
				Title = LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "M. ou Mme.");
			return HeaderBlocPut(Evaluate, Title, FormatString.StylePrenom(_CurrentFacture.Client.Prenom) + " " + _CurrentFacture.Client.Nom.ToUpper(),
		                       GetAddrBlock(_CurrentFacture.Client), GetTelBlock(_CurrentFacture.Client), 
		                       IdealX, Position, this.PageBounds.Right - IdealX);
		}
		
		/// <summary>
		/// Makes sure an invoice is current, switches to its culture, then draws the header and
		/// returns its height. When no invoice is current yet, the first level-1 data line supplies
		/// it. If that key isn't in _Factures, or no such line exists, the page gets no header and
		/// 0 is returned.
		/// </summary>
		protected override double BeginPage(bool Evaluate, ref double Position)
		{
			if(_CurrentFacture == null)
			{
				foreach(DataSetLine DataL in this.DataSetLines)
				{
					if(DataL.Level != 1)
						continue;
                    if (!_Factures.ContainsKey(DataL.Key.ToString()))
                        break;
                    _CurrentFacture = _Factures[DataL.Key.ToString()];
                    break;
				}
                if (_CurrentFacture == null) return 0;
			}

			// Changes the data set culture only when it differs, so numbers and dates on this page
			// follow the invoice's client.
			System.Globalization.CultureInfo DataCulture = GetCulture(_CurrentFacture);
			if(DataCulture != this.ReportDataSet.RenderCulture)
				this.ReportDataSet.ChangeCulture(DataCulture);

			_StartBlockPosition = 0;
			Position = PageBounds.Y;
			// Pages after the first get the short header. RenderLine resets _NoPage to 0 when an
			// invoice ends, so numbering restarts for the next invoice.
			if(_NoPage > 1)
				Position += this.BeginPageDrawHeader(Evaluate, Position);
			else
				Position += this.BeginPageDrawFirstPageHeader(Evaluate, Position);
			Position += 8; // Adjust header titles
			// Returns the height used relative to the top of the page bounds, including the
			// 8-point spacing.
			return Position - PageBounds.Y;
		}
   
		/// <summary>
		/// Short header stacked from Position: the invoice title in a double-size bold font, a
		/// block with currency, due date and client reference, and "Page n" right-aligned. Each
		/// part is measured before drawing, so the returned total height is the same with Evaluate
		/// set.
		/// </summary>
		protected override double BeginPageDrawHeader(bool Evaluate, double Position)
		{
			double origin = Position;
			XFont XF = Styles.GetFont(new PFontModifier(1.0)).Font;
			XFont XF2 = Styles.GetFont(new PFontModifier(2,XFontStyle.Bold)).Font;
			
			// FactureTypeName serves as the format string, with the invoice number as its {0}
			// argument; GetTitle builds the same text.
			string sw = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, _CurrentFacture.FactureTypeName, _CurrentFacture.NoFacture);
			XSize size = Renderer.MeasureString(sw, XF2);
			
			if(!Evaluate)
			{
				XStringFormat sf = new XStringFormat();
				sf.Alignment = XStringAlignment.Near;
				AdvancedMLDrawString(Styles, Renderer, sw, XF2, this.Styles.DefaultStyle.BrushForeground,
				                     new XRect(new XPoint(PageBounds.Left, Position), new XSize(PageBounds.Width, size.Height)),
				                     sf);
			}
			Position += size.Height;
			
			XFont XF3 = Styles.GetFont(new PFontModifier(0.9)).Font;
            sw = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Cette facture est éditée en {0}", FormatString.Style(_CurrentFacture.MonnaieDeviseLibelle)) + '\n';
            // The due-date line appears only when an amount remains to pay; an invoice whose
            // NetAPayer is zero or negative leaves it out.
            if (_CurrentFacture.NetAPayer > 0)
                sw += LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Le règlement de cette facture est exigible au plus tard le : {0}", _CurrentFacture.DateExigible.ToString("d", this.ReportDataSet.RenderCulture)) + '\n';
			if(_CurrentFacture.Client.Notes != "")
				sw += LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Vos références client, à rappeler dans toute correspondance : {0}", _CurrentFacture.Client.Notes);
			size = Renderer.MeasureString(sw, XF3);
			if(!Evaluate)
			{
				XStringFormat sf = new XStringFormat();
				sf.Alignment = XStringAlignment.Near;
				AdvancedMLDrawString(Styles, Renderer, sw, XF3, this.Styles.DefaultStyle.BrushForeground,
				                     new XRect(new XPoint(PageBounds.Left, Position), new XSize(PageBounds.Width, size.Height)),
				                     sf);
			}
			Position += size.Height;
			
			sw = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Page {0}", _NoPage);
			size = Renderer.MeasureString(sw, XF);
			if(!Evaluate)
			{
				XStringFormat sf = new XStringFormat();
				sf.Alignment = XStringAlignment.Far;
				AdvancedMLDrawString(Styles, Renderer, sw, XF, this.Styles.DefaultStyle.BrushForeground,
				                     new XRect(new XPoint(PageBounds.Left, Position), new XSize(PageBounds.Width, size.Height)),
				                     sf);
			}
			Position += size.Height;
			return Position - origin;
		}
	        
		/// <summary>
		/// Full letterhead for an invoice's first page: a date line at the top right, the client
		/// block placed 40 mm from the sheet top, the supplier logo at the top left, then the short
		/// header below. Returns the height consumed from the starting Position, even though the
		/// client block sits at an absolute position.
		/// </summary>
		protected override double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
		{
			XFont XF = Styles.GetFont(new PFontModifier(1.0)).Font;
			double origin = Position;
			
			ReportLocalizedName = GetTitle();
            string sw = LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "{0}, le {1}", FormatString.StylePrenom(_CurrentFacture.Fournisseur.Ville), _CurrentFacture.DateCreation.ToString("d", this.ReportDataSet.RenderCulture));
			
			XSize size = Renderer.MeasureString(sw, XF); 
			
			// The date line and client block start at five eighths of the page width, moved left
			// when the date text would pass the right edge. With Left 50, Width 500 and Right 550
			// the start is 362.5; a 200-wide text moves it to 350 so the text ends at the edge.
			double InitxMarge = PageBounds.Left + PageBounds.Width * 5 / 8;
			if(InitxMarge > PageBounds.Right - size.Width)
			{
				InitxMarge = PageBounds.Right - size.Width;
				size.Width = InitxMarge - PageBounds.Left;
			}
			if(!Evaluate)
			{
				XStringFormat sf = new XStringFormat();
            sf.Alignment = XStringAlignment.Near;

            AdvancedMLDrawString(Styles, Renderer, sw, XF, Styles.DefaultStyle.BrushForeground,new XRect(new XPoint(InitxMarge, Position),new XSize(PageBounds.Right - InitxMarge, size.Height)), sf);
				
           // Short horizontal mark 94 mm from the sheet top, drawn from x = 0 to 70% of the left
           // margin, not from PageBounds.Left.
           XPoint pax = new XPoint(0, XUnit.FromMillimeter(94.0).Point);
            Renderer.DrawLine(Styles.PenLight, pax, new XPoint(PageBounds.Left * 7 / 10, pax.Y));
			}
         
			// Absolute position: the client block always starts 40 mm from the top of the sheet,
			// whatever height the date line used.
			Position = XUnit.FromMillimeter(40.0).Point;
			Position += this.ClientsHook(Evaluate, Position, InitxMarge);
            // Leaves twice the date-line height below the client block; this point is also the
            // bottom of the logo area.
            Position += size.Height * 2;
			if(!Evaluate)
			{
				if(_CurrentFacture.Fournisseur.Logo != null)
				{
					// Affiche le logo Fournisseur
					XRect rect = new XRect(PageBounds.Left, PageBounds.Top, InitxMarge - PageBounds.Left - Styles.HConvSpace, Position - PageBounds.Top);
					// The logo fills the area left of the client block and above the current
					// position, keeping its aspect ratio. A 200×100 pixel logo (ratio 2) in a
					// 300×100 area gives testaspect 200 < 300, so the width shrinks to 200. In a
					// 150×100 area the height becomes 75 instead.
					double pictureraspect = _CurrentFacture.Fournisseur.Logo.PixelWidth / (double)_CurrentFacture.Fournisseur.Logo.PixelHeight;
					double testaspect = rect.Height * pictureraspect;
					if(testaspect < rect.Width)
						rect.Width = testaspect;
					else
						rect.Height = rect.Width / pictureraspect;
					Renderer.DrawImage(_CurrentFacture.Fournisseur.Logo, rect);
				}
			}
			Position += this.BeginPageDrawHeader(Evaluate, Position);
			return Position - origin;
		}
	        
		/// <summary>
		/// Footer with the supplier's identity on three lines. The first holds the name, with
		/// Fournisseur.Notes appended when MontrerSIRET is on. The second joins the address parts
		/// with " - ", and the third lists the contacts. The returned height covers the text, the
		/// separator line and the spacing, and is the same with Evaluate set. With no current
		/// invoice the text is empty but spacing is still returned.
		/// </summary>
		protected override double EndPage(bool Evaluate)
		{	
			
            // Barre sous le pied de page
            PrintableFontStyle.FontData FD = Styles.GetFont(this.Styles.Headers.FontModifier);
            // Spacing around the separator line: half a header line plus two vertical spacing
            // units.
            double VSpacing = FD.BaseLineHeight(Renderer) / 2 + Styles.VConvSpace * 2;
            StringBuilder sb = new StringBuilder();
            Boolean other = false;

            if(_CurrentFacture != null)
		    {
                if (_CurrentFacture.Fournisseur.Titre != "")
                {
                    sb.Append(FormatString.Style(_CurrentFacture.Fournisseur.Titre));
                    sb.Append(" ");
                }
                sb.Append(_CurrentFacture.Fournisseur.Nom.ToUpper());
                if (((Factures)this.Report).OptionsFactures.MontrerSIRET == true)
                {
                    sb.Append(" - ");
                    sb.Append(_CurrentFacture.Fournisseur.Notes);
                }
                sb.AppendLine();
                sb.Append(FormatString.StylePrenom(_CurrentFacture.Fournisseur.Adresse1));
                if (_CurrentFacture.Fournisseur.Adresse2 != "")
                {
                    sb.Append(" - ");
                    sb.Append(FormatString.StylePrenom(_CurrentFacture.Fournisseur.Adresse2));
                }
                if (_CurrentFacture.Fournisseur.Adresse3 != "")
                {
                    sb.Append(" - ");
                    sb.Append(FormatString.StylePrenom(_CurrentFacture.Fournisseur.Adresse3));
                }
                if (_CurrentFacture.Fournisseur.CP != "")
				{
                    sb.Append(" - ");
					sb.Append(_CurrentFacture.Fournisseur.CP.ToUpper());
				}
                if (_CurrentFacture.Fournisseur.Ville != "")
                {
                    sb.Append(" ");
                    sb.Append(_CurrentFacture.Fournisseur.Ville.ToUpper());
                }
                if (_CurrentFacture.Fournisseur.Pays != "")
                {
                    sb.Append(" - ");
                    sb.Append(_CurrentFacture.Fournisseur.Pays.ToUpper());
                }
                if (_CurrentFacture.Fournisseur.Province != "")
                {
                    sb.Append(" (");
                    sb.Append(FormatString.StylePrenom(_CurrentFacture.Fournisseur.Province));
                    sb.Append(" )");
                }
      				
				sb.AppendLine();
                // other stays true while no contact item has been written on the line. Phone, fax,
                // website and e-mail each clear it, and the later three add " - " only once it is
                // false, so the line never starts with a separator.
                other = true;
                if (_CurrentFacture.Fournisseur.Tel1 != "")
				{
                    sb.Append(LoadResources.LoadPack.Translate("Tél.:"));
					sb.Append(" ");
					sb.Append(RepCommon.ProcedureFormatage.DisplayNumber(this.Report.UserParams, _CurrentFacture.Fournisseur.Tel1));
                    other = false;
				}
                if (_CurrentFacture.Fournisseur.Fax != "")
				{
                    if (!other)
                        sb.Append(" - ");
					sb.Append(LoadResources.LoadPack.Translate("Fax.:"));
					sb.Append(" ");
					sb.Append(RepCommon.ProcedureFormatage.DisplayNumber(this.Report.UserParams, _CurrentFacture.Fournisseur.Fax));
                    other = false;
				}
                if (_CurrentFacture.Fournisseur.WebSite != "")
				{
                    if (!other)
                        sb.Append(" - ");
                    sb.Append(_CurrentFacture.Fournisseur.WebSite.ToLower());
                    other = false;
				}
                if (_CurrentFacture.Fournisseur.Email != "")
				{
                    if (!other)
                        sb.Append(" - ");
                    sb.Append(_CurrentFacture.Fournisseur.Email.ToLower());
                    other = false;
				}
				
            }
            string s = sb.ToString();
			
			XSize psize = CorrectSizeWithMultilines(s, FD.Font, Styles.DefaultStyle.StringFormat, PageBounds.Width, 10);
			double end = VSpacing + psize.Height; 
			
			if(!Evaluate)
			{
				// Positions are counted up from the page bottom: the rule sits half a spacing
				// below the top of the footer area, the text half a spacing below the rule, and
				// VSpacing remains under the text.
				double ypos = PageBounds.Bottom - end - VSpacing;
				XStringFormat sf = new XStringFormat();
				sf.Alignment = XStringAlignment.Center;
				ypos += VSpacing / 2;
				Renderer.DrawLine(this.Styles.PenLight, new XPoint(PageBounds.Left, ypos), new XPoint(PageBounds.Right, ypos));
				ypos += VSpacing / 2;
                AdvancedMLDrawString(Styles, Renderer, s, FD.Font, this.Styles.DefaultStyle.BrushForeground, new XRect(new XPoint(PageBounds.Left, ypos), new XSize(PageBounds.Width, psize.Height)), sf);
			}

			return end + VSpacing;
		}
        		
		/// <summary>
		/// Draws one row of the totals box: the label right-aligned in the _TotalFW part starting
		/// at _TotalX, the amount in the _TotalSW part against the right page edge, and a light
		/// rule under both. Light rows use italics. Position advances by the row height in both
		/// modes, and EndEditionRender must set _TotalX, _TotalFW and _TotalSW first.
		/// </summary>
		protected void TotalLine(ref double Position, string Txt, decimal Total, bool Light, bool Simulate)
		{
			PrintableFontStyle.FontData PTest = Styles.GetFont(Styles.Levels[0].Normal.FontModifier);

			if(Light == true)
				PTest = Styles.GetFont(new PFontModifier(XFontStyle.Italic));
				
			XStringFormat sf = new XStringFormat();
			sf.Alignment = XStringAlignment.Far;
			sf.LineAlignment = XLineAlignment.Center;
			XSize msize = CorrectSizeWithMultilines(Txt, PTest.Font, sf, _TotalFW, 10);
			// Row height is the wrapped label height plus 2.5 vertical spacing units; the label is
			// then shifted down by half that padding.
			msize.Height += Styles.VConvSpace * 2.5;
			msize.Width = _TotalFW;
			
			if(!Simulate)
			{
				XRect rs = new XRect(_TotalX, Position, msize.Width + Styles.HConvSpace / 2, msize.Height);
				if(Styles.ColumnHeaders.BrushBackground != null)
					Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, rs);
				rs.Width -= Styles.HConvSpace;
				rs.Y += Styles.VConvSpace * 1.25;
				AdvancedMLDrawString(Styles, Renderer, Txt, PTest.Font, this.Styles.DefaultStyle.BrushForeground, rs, sf);
				
				// The number of decimals comes from the user's TailleDecimal. With 2 the format is
				// {0:n2}, so 1234.5 prints as 1,234.50 under an English culture; separators follow
				// the render culture.
				string totalText = string.Format(this.ReportDataSet.RenderCulture, "{0:n" + this.Report.UserParams.Comportement.TailleDecimal + "}", Total);
				rs = new XRect(PageBounds.Right - _TotalSW, Position, _TotalSW - Styles.HConvSpace, msize.Height);
				Renderer.DrawString(totalText, PTest.Font, this.Styles.DefaultStyle.BrushForeground, rs, sf);
				Renderer.DrawLine(Styles.PenLight, new XPoint(_TotalX, Position + msize.Height), new XPoint(PageBounds.Right, Position + msize.Height));
			}
			Position += msize.Height;
		}
		
		/// <summary>
		/// Totals block for _LastFacture, drawn when an invoice ends: totals rows, payments, net to
		/// pay, a frame, the VAT stub and the report notes. Returns 1 when there is no previous
		/// invoice. Otherwise it returns the full height used including trailing spacing, and
		/// Simulate only measures.
		/// </summary>
		protected override double EndEditionRender(double Position, bool Simulate)
		{
			if(_LastFacture == null)
				return 1;

			Position += Styles.VConvSpace;
			double origin = Position;
			
            CronArgsFactures CurrentOptions = (((Factures)this.Report).OptionsFactures);

			//Totaux
			_TotalSW = ColumnsSchema.Columns[ColumnsSchema.Columns.Length - 1].Width;	//Total value
			// The label part takes 40% of the page width minus the amount column, then 50%, then
			// the whole width when the amount column is too wide. With width 500 and an amount
			// column of 80, labels get 120. With an amount column of 250, both 200−250 and 250−250
			// fail, so labels get 250.
			_TotalFW = PageBounds.Width / 2.5 - _TotalSW;
			if(_TotalFW <= 0)
			{
				_TotalFW = PageBounds.Width / 2 - _TotalSW;
				if(_TotalFW <= 0)
					_TotalFW = PageBounds.Width - _TotalSW;
			}
			_TotalX = PageBounds.Right - _TotalFW - _TotalSW;
			
			// Without UseTTC the block opens with the pre-tax total, then shipping, VAT and the
			// all-taxes total. With UseTTC it starts at shipping and the all-taxes total and ends
			// with the VAT included. Shipping appears only when non-zero. The second-currency line
			// appears only when that option is on, the currency has a label and the amount is
			// non-zero.
			if(CurrentOptions.UseTTC == false)
				TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Total H.T."), _LastFacture.ConvertToDevise(_LastFacture.TotalHT, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
			if(CurrentOptions.UseTTC == true)
			{
				if(_LastFacture.FraisDePort != 0)
					TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Frais de port"), _LastFacture.ConvertToDevise(_LastFacture.FraisDePort, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
				TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Total T.T.C."), _LastFacture.ConvertToDevise(_LastFacture.TotalGeneralTTC, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
				if(((Factures)this.Report).OptionsFactures.EquivSecondeMonnaie == true && _LastFacture.Monnaie2ndLibelle != "" && _LastFacture.TotalGeneralTTC != 0)
					TotalLine(ref Position, LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Equivalence en {0}", FormatString.Style(_LastFacture.Monnaie2ndLibelle)), _LastFacture.PariteMonnaie.Monnaie1ToMonnaie2(_LastFacture.TotalGeneralTTC, this.Report.UserParams.Comportement.TailleDecimal), true, Simulate);				
				TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Dont T.V.A."), _LastFacture.ConvertToDevise(_LastFacture.TotalTVA, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);	
			}
			else
			{
				if(_LastFacture.FraisDePort != 0)
					TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Frais de port"), _LastFacture.ConvertToDevise(_LastFacture.FraisDePort, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
				TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "T.V.A."), _LastFacture.ConvertToDevise(_LastFacture.TotalTVA, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
				TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Total T.T.C."), _LastFacture.ConvertToDevise(_LastFacture.TotalGeneralTTC, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
				if(((Factures)this.Report).OptionsFactures.EquivSecondeMonnaie == true && _LastFacture.Monnaie2ndLibelle != "" && _LastFacture.TotalGeneralTTC != 0)
					TotalLine(ref Position, LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Equivalence en {0}", FormatString.Style(_LastFacture.Monnaie2ndLibelle)), _LastFacture.PariteMonnaie.Monnaie1ToMonnaie2(_LastFacture.TotalGeneralTTC, this.Report.UserParams.Comportement.TailleDecimal), true, Simulate);				
			}

            // Each recorded payment gets its own italic row with its date and means, placed before
            // the net amount to pay.
            if (_LastFacture.Reglements.Count > 0)
			{
				foreach(Facture.DetailReg LReg in _LastFacture.Reglements)
					TotalLine(ref Position, LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Payé le {0}, par {1}", LReg.Date.ToString("d"), LReg.Reglement), _LastFacture.ConvertToDevise(LReg.Montant, this.Report.UserParams.Comportement.TailleDecimal), true, Simulate);
			}
				
			//Net à payer
			TotalLine(ref Position, LoadResources.LoadPack.Translate(this.ReportDataSet.RenderCulture, "Net à payer"), _LastFacture.ConvertToDevise(_LastFacture.NetAPayer, this.Report.UserParams.Comportement.TailleDecimal), false, Simulate);
			if(((Factures)this.Report).OptionsFactures.EquivSecondeMonnaie == true && _LastFacture.Monnaie2ndLibelle != "" && _LastFacture.NetAPayer != 0)
				TotalLine(ref Position, LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, "Equivalence en {0}", FormatString.Style(_LastFacture.Monnaie2ndLibelle)), _LastFacture.PariteMonnaie.Monnaie1ToMonnaie2(_LastFacture.NetAPayer, this.Report.UserParams.Comportement.TailleDecimal), true, Simulate);
			
			//Fond des totaux
			if(!Simulate)
			{
				double sposx = _TotalX;
				// The frame is drawn after the rows so its bottom matches the final Position. It
				// has a full-width top rule at origin, then the bottom, right and left sides of
				// the totals box, and a light divider between labels and amounts.
				Renderer.DrawLine(Styles.PenFat, new XPoint(PageBounds.Left, origin), new XPoint(PageBounds.Right, origin));
				Renderer.DrawLine(Styles.PenFat, new XPoint(sposx, Position), new XPoint(PageBounds.Right, Position));
				Renderer.DrawLine(Styles.PenFat, new XPoint(PageBounds.Right, origin), new XPoint(PageBounds.Right, Position));
				Renderer.DrawLine(Styles.PenFat, new XPoint(sposx, origin), new XPoint(sposx, Position));
				sposx = _TotalX + _TotalFW + Styles.HConvSpace / 2;
				Renderer.DrawLine(Styles.PenLight, new XPoint(sposx, origin), new XPoint(sposx, Position));
			}

			// The VAT stub starts just below the totals box near the left margin; its height is
			// added whether drawn or simulated.
			Position += RenderTalonTVA(PageBounds.Left + 10.0 - Styles.HConvSpace, Position, Simulate);

            // Report-wide notes from the options, in italics, after one and a half line heights of
            // space.
            if (((Factures)this.Report).OptionsFactures.Notes != "")
            {
                PrintableFontStyle.FontData PO = Styles.GetFont(new PFontModifier(XFontStyle.Italic));

                string notes = ((Factures)this.Report).OptionsFactures.Notes;

                XSize psizep = CorrectSizeWithMultilines(notes, PO.Font, Styles.DefaultStyle.StringFormat, PageBounds.Width, 10);

                Position += Renderer.MeasureString("y", PO.Font).Height * 1.5;
                if (!Simulate)
                {
                    XStringFormat sf = new XStringFormat();
                    sf.Alignment = XStringAlignment.Near;
                    AdvancedMLDrawString(Styles, Renderer, notes, PO.Font, this.Styles.DefaultStyle.BrushForeground, new XRect(PageBounds.X, Position, PageBounds.Width, psizep.Height), sf);
                }
                Position += psizep.Height;
            }
			
			return Styles.VConvSpace + Position - origin;
		}
		
		/// <summary>
		/// Draws the VAT breakdown table at the given point: a title bar, a header row for rate,
		/// base and amount, one row per VAT detail of _LastFacture, and a total row. The height is
		/// estimated from font line heights before anything is drawn, so Simulate returns it
		/// without measuring text. Any failure is rethrown with a translated message and the
		/// original as inner exception.
		/// </summary>
		public double RenderTalonTVA(double hPosition, double vPosition, bool Simulate)
		{
			if(_LastFacture == null)
				return 0;

			double totalh = 0;
			try
			{
				PrintableFontStyle.FontData FTitle = Styles.GetFont(Styles.ColumnHeaders.FontModifier);
				PrintableFontStyle.FontData FLevel0 = Styles.GetFont(Styles.Levels[0].Normal.FontModifier);
				PrintableFontStyle.FontData FLL = Styles.GetFont(Styles.Levels[Styles.Levels.Length - 1].Normal.FontModifier);
				PrintableFontStyle.FontData FSmall = Styles.GetFont(new PFontModifier(XFontStyle.Bold));
				
				Facture.DetailTVA[] DTs = _LastFacture.DetailsTVA;
				// Estimated height is 3 spacing units, two header rows at 1.4 lines, a total row
				// at 1.2 lines, and one line per detail; three details add three lines.
				totalh += Styles.VConvSpace * 3 + FTitle.BaseLineHeight(Renderer) * 1.4 * 2 + FLevel0.BaseLineHeight(Renderer) * 1.2 + FLL.BaseLineHeight(Renderer) * DTs.Length;
				if(!Simulate)
				{
					vPosition += Styles.VConvSpace;
					XRect[] Cols = new XRect[3];

					// Rates use p2, which multiplies by 100, so a Taux of 0.2 prints as 20.00 with
					// a percent sign.
					string sFormatTaux = LoadResources.LoadPack.Translate(this.RenderCulture, "Taux à {0:p2}");
					string sFormatBase = "{0:n" + this.Report.UserParams.Comportement.TailleDecimal + "}";
					string sFormatM = "{0:n" + this.Report.UserParams.Comportement.TailleDecimal + "}";

					// Colonne 1
					int ic = 0;
					// Each column is as wide as its widest cell text, at least 15 horizontal
					// units, plus 4 units of padding. With HConvSpace 2 and a widest text of 40,
					// the width is 48. Columns 2 and 3 are then widened by half, so 48 becomes 72.
					double w = 15 * Styles.HConvSpace;
					foreach(Facture.DetailTVA DTE in DTs)
					{
						double wm = Renderer.MeasureString(string.Format(sFormatTaux, DTE.Taux), FSmall.Font).Width;
						if(wm > w)
							w = wm;
					}
					w += 4 * Styles.HConvSpace;
					Cols[ic] = new XRect(hPosition, vPosition, w, FTitle.BaseLineHeight(Renderer) * 1.4);
					hPosition += Cols[ic].Width + Styles.HConvSpace;
					ic++;

					// Colonne 2
					w = 15 * Styles.HConvSpace;
					foreach(Facture.DetailTVA DTE in DTs)
					{
						double wm = Renderer.MeasureString(string.Format(sFormatBase, DTE.Base), FSmall.Font).Width;
						if(wm > w)
							w = wm;
					}
					w += 4 * Styles.HConvSpace;
					Cols[ic] = new XRect(hPosition, vPosition , w + w/2, FTitle.BaseLineHeight(Renderer) * 1.4);
					hPosition += Cols[ic].Width + Styles.HConvSpace;
					ic++;

					// Colonne 3
					w = 15 * Styles.HConvSpace;
					foreach(Facture.DetailTVA DTE in DTs)
					{
						double wm = Renderer.MeasureString(string.Format(sFormatM, _LastFacture.ConvertToDevise(DTE.Montant, this.Report.UserParams.Comportement.TailleDecimal)), FSmall.Font).Width;
						if(wm > w)
							w = wm;
					}
					w += 4 * Styles.HConvSpace;
					Cols[ic] = new XRect(hPosition, vPosition , w + w/2, FTitle.BaseLineHeight(Renderer) * 1.4);
					hPosition += Cols[ic].Width + Styles.HConvSpace;
					ic++;

					// The title bar spans from the left of the first column to the right of the
					// last.
					XRect rec = new XRect(Cols[0].Left, vPosition, Cols[Cols.Length - 1].Left + Cols[Cols.Length - 1].Width - Cols[0].Left, FTitle.BaseLineHeight(Renderer) * 1.4);
					if(Styles.ColumnHeaders.BrushBackground != null)
						Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, rec);
					Renderer.DrawRectangle(Styles.PenFat, rec);
					AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(this.RenderCulture, "Détails Taxes"), FTitle.Font, Styles.ColumnHeaders.BrushForeground, rec, Styles.ColumnHeaders.StringFormat);
					vPosition += rec.Height + Styles.HConvSpace;

					//Titres
					for(int i = 0 ; i < Cols.Length ; i++)
					{
						Cols[i].Y = vPosition;
						if(Styles.SubColumnHeaders.BrushBackground != null)
							Renderer.DrawRectangle(Styles.SubColumnHeaders.BrushBackground, Cols[i]);
						Renderer.DrawRectangle(Styles.PenFat, Cols[i]);
						
						string sr = "-";
						switch(i)
						{
							case 0: sr = LoadResources.LoadPack.Translate(this.RenderCulture, "Taux"); break;
							case 1: sr = LoadResources.LoadPack.Translate(this.RenderCulture, "Base"); break;
							case 2: sr = LoadResources.LoadPack.Translate(this.RenderCulture, "Montant"); break;
							default: break; 
						}
						AdvancedDrawString(Styles, Renderer, sr, FTitle.Font, Styles.SubColumnHeaders.BrushForeground, Cols[i], Styles.SubColumnHeaders.StringFormat);
					}
					vPosition += Cols[0].Height + Styles.VConvSpace;

					//Les DTE
					XStringFormat sf = new XStringFormat();
					sf.Alignment = XStringAlignment.Far;
					sf.LineAlignment = XLineAlignment.Center;
					double miny = vPosition;
					decimal ttva = 0;
					bool isalt = false;
					// Rows alternate background starting with the second row, when an alternative
					// brush is set.
					foreach(Facture.DetailTVA DTE in DTs)
					{
						if((isalt == true) && (Styles.BrushAlternativeBackgroundColor != null))
							Renderer.DrawRectangle(Styles.BrushAlternativeBackgroundColor, new XRect(rec.X, vPosition, rec.Width, FLL.BaseLineHeight(Renderer)));
						isalt = !isalt;

						// mttva is reset for each row, so each row shows its own amount while ttva
						// sums them for the total row. Base and amount are converted to the
						// invoice currency; the rate is shown as stored.
						decimal mttva = 0.0m;
						for(int i = 0 ; i < Cols.Length ; i++)
						{
							string cellText = "-";
							switch(i)
							{
								case 0: cellText = string.Format(sFormatTaux, DTE.Taux); sf.Alignment = XStringAlignment.Near; break;
								case 1: 
									cellText = string.Format(sFormatBase, _LastFacture.ConvertToDevise(DTE.Base, this.Report.UserParams.Comportement.TailleDecimal));
									sf.Alignment = XStringAlignment.Far;
									break;
								case 2: 
									mttva += DTE.Montant;
									cellText = string.Format(sFormatM, _LastFacture.ConvertToDevise(mttva, this.Report.UserParams.Comportement.TailleDecimal));
									sf.Alignment = XStringAlignment.Far;
									break;
								default: break;
							}
							Cols[i].Y = vPosition;
							Cols[i].Height = FLL.BaseLineHeight(Renderer);
							XRect rc = Cols[i];
							rc.Width -= Styles.HConvSpace;
							AdvancedDrawString(Styles, Renderer, cellText, FLL.Font, Styles.DefaultStyle.BrushForeground, rc, sf);
						}
						ttva += mttva;
						vPosition += FLL.BaseLineHeight(Renderer);
					}

					//Séparateurs verticaux
					for(int i = 1 ; i < Cols.Length ; i++)
					{
						// Separators sit half a spacing unit left of each column after the first
						// and span only the detail rows.
						double posb = Cols[i].X - Styles.HConvSpace / 2;
						Renderer.DrawLine(Styles.PenSeparator, posb, miny, posb, vPosition);
					}
					vPosition += Styles.VConvSpace;

					//Total TVA
					int rj = Cols.Length - 1;

					// The total row reuses the title bar rectangle shortened by the last column.
					// The summed tax goes in that column, right-aligned since sf was last set to
					// Far.
					rec.Y = vPosition;
					rec.Height = FLevel0.BaseLineHeight(Renderer) * 1.2;
					rec.Width -= Cols[rj].Width + Styles.HConvSpace;
					if(Styles.ColumnHeaders.BrushBackground != null)
						Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, rec);
					Renderer.DrawRectangle(Styles.PenFat, rec);
					AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(this.RenderCulture, "Total Taxes"), FTitle.Font, Styles.ColumnHeaders.BrushForeground, rec, Styles.ColumnHeaders.StringFormat);

					Cols[rj].Y = vPosition;
					Cols[rj].Height = rec.Height;
					Renderer.DrawRectangle(Styles.PenFat, Cols[rj]);
					XRect rvc = Cols[rj];
					rvc.Width -= Styles.HConvSpace;
					AdvancedDrawString(Styles, Renderer, string.Format(sFormatM, _LastFacture.ConvertToDevise(ttva, this.Report.UserParams.Comportement.TailleDecimal)), FSmall.Font, Styles.DefaultStyle.BrushForeground, rvc, sf);
				}
			}
			catch(Exception e)
			{
				throw new Exception(LoadResources.LoadPack.Translate("Une erreur s'est produite lors du calcul du talon de TVA"), e);
			}
			return totalh;
		}
		
		/// <summary>
		/// Level-1 lines mark invoices. When a line's key names a different invoice than the
		/// current one, SurveyReset is called, the current invoice becomes the last one and a page
		/// jump is flagged for RenderLine. A key missing from _Factures gives a null invoice. Lines
		/// at intermediate levels are dropped, and only the deepest level (_nbLevels) goes on to
		/// the base check.
		/// </summary>
		protected override bool ControlDataLine(DataSetLine DataLine)
		{
			if(DataLine.Level == 1) // Level 1 = Facture
			{
				Facture MyFacture = null;
				string FactId = DataLine.Key.ToString();
				if(_Factures.ContainsKey(FactId))
                    MyFacture = _Factures[FactId];
				
				if(MyFacture != _CurrentFacture)
				{
					SurveyReset();
					
					_LastFacture = _CurrentFacture;
					_CurrentFacture = MyFacture;
					_NeedJumpNextPage = true;
				}
				return true; // Level 1 exists only in Headers and End edition render
			}
			else if(DataLine.Level != _nbLevels)
				return false;
			return base.ControlDataLine(DataLine);
		}
        
		/// <summary>
		/// Makes the final invoice the one whose totals are drawn at the end of the edition, since
		/// no later level-1 line moves it.
		/// </summary>
		protected override void OnBeforeEndEdition()
		{
			_LastFacture = _CurrentFacture;
		}
		
		/// <summary>
		/// Set by ControlDataLine when the invoice changes, and cleared by RenderLine once the jump
		/// height has been returned.
		/// </summary>
		bool _NeedJumpNextPage = false;
		
		/// <summary>
		/// While a jump is pending, the level-1 line renders the outgoing invoice's totals. The
		/// next line then clears the flag, resets _NoPage and returns one more than the page size,
		/// a height no page can hold. Other level-1 lines draw nothing, and deeper lines use the
		/// base rendering.
		/// </summary>
		protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
		{
			if(_NeedJumpNextPage)
			{
				if(Data.Level == 1)
					return EndEditionRender(Position, Evaluate);
				_NeedJumpNextPage = false;
				_NoPage = 0;
				return (base.GetPageSize() + 1);
			}
			
			if(Data.Level == 1) // Level 1, "edition header"
				return 0;
			return base.RenderLine(Position, Data, Evaluate);
		}
		
		/// <summary>
		/// Returns the same text as the short header title, FactureTypeName formatted with the
		/// invoice number, or an empty string when no invoice is current. The first-page header
		/// stores it in ReportLocalizedName.
		/// </summary>
		protected virtual string GetTitle()
		{
			if(_CurrentFacture != null)
				return LoadResources.LoadPack.StringLangFormat(this.ReportDataSet.RenderCulture, _CurrentFacture.FactureTypeName, _CurrentFacture.NoFacture);
			return "";
		}
	}
}
