using System.Collections.Generic;
using System.ComponentModel;

using GestionBase.ClassWrite;
using TemplateObjet;
using TemplateObjet.API;

namespace Ventes.HtmlFormat
{
	/// <summary>
	/// Block of the sale information page naming the seller of the sale, in the same table form
	/// as HTMLCodeDebit.
	/// </summary>
	class HTMLVendeur
	{
		enum eVendeur
		{
			[Description("Vendeur")]
			Vendeur = 0,
		}

		public List<string> Generation(LVendeur Vendeur)
		{
			MiniHtmlWriter html = new MiniHtmlWriter();
			html.Table();
			html.Tr();
			html.Th("th_" + eVendeur.Vendeur.ToString());
			html.AddBody(EnumDescription.ReturnDescription(eVendeur.Vendeur));
			html.ThFin();
			html.Td(eVendeur.Vendeur.ToString());
			html.AddBody(System.Net.WebUtility.HtmlEncode((Vendeur.Nom + " " + Vendeur.Prenom).Trim()));
			html.TdFin();
			html.TrFin();
			html.TableFin();
			return html.GenerationBody();
		}
	}
}
