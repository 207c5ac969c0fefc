/*
 * Prints loyalty cards, one per page. Layout comes from user parameters with the "cf-peeble-"
 * prefix: the printer, the unit, and show flag, font and rectangle for each of four text blocks.
 * SetData supplies the cards, OnBeginPrint resets the page index, and OnPrintPage draws the
 * current card and sets HasMorePages.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

using TemplateObjet.ParamsControl;
using LoadResources;
using TemplateObjet.API;
using System.Text;

namespace EditionsSpec.RawPrinting
{
	/// <summary>
	/// Impression de cartes de fidélité.
	/// </summary>
	public class CarteFidelite : PrintDocument
	{
		// L'index de l'étiquette courante.
		private int _CurrentIndex = 0;

		// Mm ou inch
		private bool UseMM = true;

		// Les paramètres de mise en forme.
		// Le nom
		private readonly ParamsBloc Nom = new ParamsBloc();
		// La validité
		private readonly ParamsBloc Validite = new ParamsBloc();
		// L'avertissement
		private readonly ParamsBloc Avertissement = new ParamsBloc();
		// Le code-barres/Code Carte
		private readonly ParamsBloc CodeCarte = new ParamsBloc();

		/// <summary>
		/// Empty until SetData is called, so printing without data produces a blank page.
		/// </summary>
		private Data[] _Datas = new Data[0];

		public CarteFidelite(ParamsValues UserParams)
		{
			this.DocumentName = "Carte de fidélité".Translate();
			// With zero margins and OriginAtMargins false, block positions are measured from the
			// printable area's top-left corner.
			this.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.OriginAtMargins = false;
			this.DefaultPageSettings.Landscape = true;

			this.UseMM = UserParams.GetBool("cf-peeble-use-mm");

			this.Nom.ReadFromParams(UserParams, "cf-peeble-nom-");
			this.Validite.ReadFromParams(UserParams, "cf-peeble-valid-");
			this.Avertissement.ReadFromParams(UserParams, "cf-peeble-avert-");
			this.CodeCarte.ReadFromParams(UserParams, "cf-peeble-codecarte-");

			// L'imprimante en cours si existant
			string sPrinter = UserParams.GetString("cf-peeble-printer");
			// The printer is changed only when a non-empty name is stored.
			if (sPrinter != null && sPrinter != "")
				this.PrinterSettings.PrinterName = sPrinter;
		}

		/// <summary>
		/// Replaces the whole card list, and params allows passing single cards.
		/// </summary>
		public void SetData(params Data[] cartes)
		{
			_Datas = cartes;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			// Resetting here makes a second Print call start again from the first card.
			_CurrentIndex = 0;
			base.OnBeginPrint(e);
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			// Also covers an empty list: the page stays blank and printing stops.
			if (this._CurrentIndex >= this._Datas.Length)
			{
				e.HasMorePages = false;
				return;
			}

			Graphics g = e.Graphics;

			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			// The page unit must match the unit the block rectangles were read in.
			if (this.UseMM)
				g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
			else
				g.PageUnit = System.Drawing.GraphicsUnit.Inch;

			Data data = _Datas[_CurrentIndex];

			// Le nom
			Nom.Draw(g, data.Fullname);

			// L'avertissement
			Avertissement.Draw(g, LoadResources.LoadPack.Translate("Cette carte est réservée à :"));

			// Obligatoire.
			CodeCarte.Draw(g, Ean13.FormatEan(data.CodeCarte));

			// Optionnelle.
			if (data.Validite > DateTime.MinValue)
				Validite.Draw(g, LoadResources.LoadPack.Translate("Carte valable jusqu'au : ") + data.Validite.ToString("d", LoadResources.LoadPack.CurrentCulture));

			// For example, with 3 cards the pages draw index 0, 1 and 2, and after the third the
			// index equals the length, so no more pages are requested.
			_CurrentIndex++;
			if (_CurrentIndex < _Datas.Length)
				e.HasMorePages = true;
			else
				e.HasMorePages = false;
		}

		/// <summary>
		/// Mise en page d'un bloc.
		/// </summary>
		private class ParamsBloc
		{
			/// <summary>
			/// Blocks are hidden unless their "show" parameter is true.
			/// </summary>
			public bool Show = false;
			public Font Police = null;
			public Brush Couleur = Brushes.Black;
			public RectangleF Position = new RectangleF();
			/// <summary>
			/// Shared format that centres text both horizontally and vertically inside Position.
			/// </summary>
			private StringFormat _SF = new StringFormat();

			public ParamsBloc()
			{
				_SF.Alignment = StringAlignment.Center;
				_SF.LineAlignment = StringAlignment.Center;
			}

			/// <summary>
			/// Reads the keys paramName + "show", "font" and "pos". "pos" holds "x,y,width,height",
			/// comma separated.
			/// </summary>
			public void ReadFromParams(ParamsValues UserParams, string paramName)
			{
				Show = UserParams.GetBool(paramName + "show");

				bool UseMM = UserParams.GetBool("cf-peeble-use-mm");
				float Unit = 1;
				// In inch mode, "500,250,3000,1000" becomes the rectangle 0.5, 0.25, 3, 1 inch.
				if (!UseMM)
					Unit = 1000; // convertit de 1/1000 de pouce en pouces.

				Police = (Font)UserParams[paramName + "font"];
				try
				{
					string[] sParams = UserParams.GetString(paramName + "pos").Split(',');
					// With fewer than four parts, or on any parse error swallowed below, Position
					// keeps its previous value, which starts as the empty rectangle.
					if (sParams.Length > 3)
					{
						Position = new RectangleF(
							Convert.ToSingle(sParams[0]) / Unit,
							Convert.ToSingle(sParams[1]) / Unit,
							Convert.ToSingle(sParams[2]) / Unit,
							Convert.ToSingle(sParams[3]) / Unit);
					}
				}
				catch
				{
				}
			}

			/// <summary>
			/// Draws nothing when the block is hidden.
			/// </summary>
			public void Draw(Graphics g, string value)
			{
				if (Show)
					g.DrawString(value, Police, Couleur, Position, _SF);
			}
		}

		/// <summary>
		/// Les données d'une carte.
		/// </summary>
		public class Data
		{
			public string Titre; // M. Mme Mlle Dr
			public string Nom; // Nom
			public string Prenom; // Prenom
			/// <summary>
			/// The title and last name are uppercased, the first name goes through StylePrenom, and
			/// the three parts are joined by single spaces after trimming. For example, "dr" and
			/// "abc" give "DR &lt;first name&gt; ABC".
			/// </summary>
			public string Fullname
			{
				get
				{
					StringBuilder sBuffer = new StringBuilder();
					sBuffer.Append(Titre.Trim().ToUpper());
					sBuffer.Append(" ");
					sBuffer.Append(FormatString.StylePrenom(Prenom.Trim()));
					sBuffer.Append(" ");
					sBuffer.Append(Nom.Trim().ToUpper());
					return sBuffer.ToString();
				}
			}
			/// <summary>
			/// Printed through Ean13.FormatEan in the card-code block.
			/// </summary>
			public string CodeCarte; // Utilisé pour le code-barres.

			// Si DateTime.MinValue: pas de validité.
			public DateTime Validite = DateTime.MinValue;

			public Data(string Titre, string Nom, string Prenom, string CodeCarte)
			{
				this.Titre = Titre;
				this.Nom = Nom;
				this.Prenom = Prenom;
				this.CodeCarte = CodeCarte;
			}
			/// <summary>
			/// Use this overload to print a validity date. The other overload leaves it at
			/// MinValue, so no date is printed.
			/// </summary>
			public Data(string Titre, string Nom, string Prenom, string CodeCarte, DateTime Validite)
				: this(Titre, Nom, Prenom, CodeCarte)
			{
				this.Validite = Validite;
			}
		}
	}
}
