/*
 * Article record on top of AArticle. It adds a TPrix_Tarifications collection and a factory that
 * reads one article by its no_critmod, no_magasin and no_libtaille columns. It also adds a static
 * builder for an article pa update, and setters for critmod, key and QSM, each with its own change
 * tracking.
 */
using System;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using System.Data.SqlClient;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	public class TArticle : AArticle
	{
		#region Variables
		private TPrix_Tarifications _PrixTarifications = new TPrix_Tarifications();
		#endregion

		#region Constructeur
		public TArticle()
		{
		}
		#endregion

		#region Méthodes

		public TPrix_Tarifications PrixTarifications { get { return _PrixTarifications; } }
		#region CreateArticleFromCMT
		public static TArticle CreateArticleFromCMT(string No_CritMod, string No_Magasin, string No_LibTaille, SQLDirectReader Source)
		{
			TArticle Article = new TArticle();
			Article.Traitment = Source;
			// All three keys are null-coalesced and quote-doubled, and the filter requires all
			// three to match.
			Article.Read("article.no_critmod = '" + (No_CritMod ?? "").Replace("'", "''") + "' AND article.no_magasin = '" + (No_Magasin ?? "").Replace("'", "''") + "' AND article.no_libtaille = '" + (No_LibTaille ?? "").Replace("'", "''") + "'");
			return Article;
		}

		/// <summary>
		/// Change le PA de l'article donc modifie aussi la table article.
		/// </summary>
		public static Instructions ChgPrix(string No_Magasin, string No_Critmod, string No_Tarification, decimal PA)
		{
			Instructions inss = new Instructions();
			InstructionUpdateWithCondition ins = new InstructionUpdateWithCondition("article",
			new Field[] { new Field("pa", PA.ToString(System.Globalization.CultureInfo.InvariantCulture)) }, "no_magasin = '{0}' AND no_critmod = '{1}'",
			new Field[] { new Field("no_magasin", No_Magasin), new Field("no_critmod", No_Critmod), new Field("no_tarification", No_Tarification) });
			ins.Erreur = false;
			inss.Add(ins);
			return inss;
		}
		#endregion

		public void SetCritMod(SCritMod Critmod)
		{
			// Compares against the critmod's No_Interne and flags only a real change.
			if (_C_No_Critmod != Critmod.No_Interne)
			{
				_C_No_Critmod = Critmod.No_Interne;
				_Modifier = true;
			}
		}

		public void SetNoArticle(string No_Article)
		{
			_I_No_Article = No_Article;
			// Clears _Modifier after setting the key, so calling this after other edits leaves the
			// object reported as unmodified.
			_Modifier = false;
		}

		public void SetQSM(int QteStkAlerte)
		{
			_C_QSM = QteStkAlerte;
			// Sets _Modifier even when the quantity is unchanged.
			_Modifier = true;
		}
		#endregion
	}
}
