using System;
using System.Collections.Generic;
using System.Text;

namespace Ventes.HtmlFormat
{
	/// <summary>
	/// Small HTML writer of the sale information pages: each call adds exactly one line to Body
	/// (HTMLAlerte counts on it to rewrite its title cell), ids and classes are written in lower
	/// case (the style sheets name them so), CSS holds the style rules of the page.
	/// </summary>
	public class MiniHtmlWriter
	{
		public string Titre = "";
		public List<string> Body = new List<string>();
		public List<string> CSS = new List<string>();

		public void AddBody(string Texte)
		{
			Body.Add(Texte);
		}

		public void AddBodyLn(string Texte)
		{
			Body.Add(Texte + "<br>");
		}

		public void Table()
		{
			Body.Add("<table>");
		}

		public void TableFin()
		{
			Body.Add("</table>");
		}

		public void Tr()
		{
			Body.Add("<tr>");
		}

		public void TrFin()
		{
			Body.Add("</tr>");
		}

		public void Th(string Id)
		{
			Body.Add(string.Format("<th id=\"{0}\">", Id.ToLower()));
		}

		public void ThClass(string Classe)
		{
			Body.Add(string.Format("<th class=\"{0}\">", Classe.ToLower()));
		}

		public void ThClass(string Classe, string Id, int Colspan)
		{
			Body.Add(string.Format("<th class=\"{0}\" id=\"{1}\" colspan=\"{2}\">", Classe.ToLower(), Id.ToLower(), Colspan));
		}

		public void ThFin()
		{
			Body.Add("</th>");
		}

		public void Td()
		{
			Body.Add("<td>");
		}

		public void Td(string Id)
		{
			Body.Add(string.Format("<td id=\"{0}\">", Id.ToLower()));
		}

		public void Td(string Id, int Colspan)
		{
			Body.Add(string.Format("<td id=\"{0}\" colspan=\"{1}\">", Id.ToLower(), Colspan));
		}

		public void TdClass(string Classe)
		{
			Body.Add(string.Format("<td class=\"{0}\">", Classe.ToLower()));
		}

		public void TdClass(string Classe, int Colspan)
		{
			Body.Add(string.Format("<td class=\"{0}\" colspan=\"{1}\">", Classe.ToLower(), Colspan));
		}

		public void TdFin()
		{
			Body.Add("</td>");
		}

		/// <summary>The lines of the body, to be put in another page.</summary>
		public List<string> GenerationBody()
		{
			return new List<string>(Body);
		}

		/// <summary>The whole page: title, style rules and body.</summary>
		public string GenerationHtml()
		{
			StringBuilder Page = new StringBuilder();
			Page.AppendLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
			Page.AppendLine("<title>" + System.Net.WebUtility.HtmlEncode(Titre) + "</title>");
			Page.AppendLine("<style type=\"text/css\">");
			foreach (string Regle in CSS)
				Page.AppendLine(Regle);
			Page.AppendLine("</style></head><body>");
			foreach (string Ligne in Body)
				Page.AppendLine(Ligne);
			Page.AppendLine("</body></html>");
			return Page.ToString();
		}
	}
}
