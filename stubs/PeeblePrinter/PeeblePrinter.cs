// Stand-in for the Peeble loyalty-card printer and the Windows print spooler that drives it: a
// PrintDocument (075 EditionsSpec CarteFidelite) is "printed" the way PrintDocument.Print runs it
// (BeginPrint, one PrintPage per page while HasMorePages, EndPrint), each page drawn on a card of
// its own, a bitmap of a CR80 card (85.6 x 54 mm, landscape) at 300 dpi, kept for the test to
// look at. Mono's PrintDocument.Print needs an installed CUPS printer, which this machine has not.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;

namespace Stubs
{
	public class PeeblePrinter
	{
		public const int Dpi = 300;
		/// <summary>The printed cards, one bitmap per page.</summary>
		public readonly List<Bitmap> Cartes = new List<Bitmap>();

		static void Appel(PrintDocument Document, string Methode, EventArgs Args)
		{
			typeof(PrintDocument).GetMethod(Methode, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Document, new object[] { Args });
		}

		public void Print(PrintDocument Document)
		{
			PrintEventArgs Debut = new PrintEventArgs();
			Appel(Document, "OnBeginPrint", Debut);
			if (Debut.Cancel)
				return;
			// A card in hundredths of an inch, as the page bounds of a printer driver.
			Rectangle Carte = new Rectangle(0, 0, 337, 213);
			bool Suite = true;
			while (Suite)
			{
				Bitmap Page = new Bitmap(Carte.Width * Dpi / 100, Carte.Height * Dpi / 100);
				Page.SetResolution(Dpi, Dpi);
				using (Graphics G = Graphics.FromImage(Page))
				{
					G.Clear(Color.White);
					PrintPageEventArgs Args = new PrintPageEventArgs(G, Carte, Carte, null);
					Appel(Document, "OnPrintPage", Args);
					Suite = Args.HasMorePages && !Args.Cancel;
				}
				Cartes.Add(Page);
			}
			Appel(Document, "OnEndPrint", new PrintEventArgs());
		}
	}
}
