using System;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
	/// <summary>Classe de stockage de TArticle.<br>
	/// Elle contient une OArrayList contenant des instances de<br>
	/// TArticle.</br></br></summary>
	
	public class TArticles : TClassWrites<TArticle>
	{
		/// <summary>
		/// Reads every article whose criterion belongs to the given model, through a subquery.
		/// </summary>
		public static TArticles  CreateArticlesFromModele(string No_Modele, SQLDirectReader Source)
		{
			TArticles Articles = new TArticles();
			Articles.Traitment = Source;
			Articles.Read("article.no_critmod IN (SELECT no_critmod FROM critmod WHERE no_modele = '"+(No_Modele ?? "").Replace("'", "''")+"')");			
			return Articles;
		}
	}
}
