/*
 * Holds one product line of a customer order, with one detail per size keyed by NoLibTaille.
 * Quantity changes go through AddQte, FixedQte, ChangeQte and Annulation, which create details on
 * demand and mark the cached totals stale. TotalHT, TotalTVA and TotalGeneralTTC recompute on
 * their next read. Lines are loaded by pairing GetSqlFields with CreateFromDataReader using the
 * same aliases. Sauvegarde builds insert or update instructions depending on whether NoLigne is
 * set, and PasseEnNewLigne clears the identifiers so a duplicated order saves as new lines.
 */
using System;
using System.Collections.Generic;
using System.Text;

using RepGestionBase.Replication;
using InfosReaders;
using LoadResources;
using System.Data;

namespace sydaZo.GestionCdes
{
	public class LigneCommandeClient : IEnumerable<DetailLigneCommandeClient>
	{
		#region Proprietes
		string _NoLigne = "";
		/// <summary>
		/// Keyed by NoLibTaille, so each size has at most one detail.
		/// </summary>
		Dictionary<string, DetailLigneCommandeClient> _DetailsCommande = new Dictionary<string, DetailLigneCommandeClient>();
		#endregion

		private decimal _TotalHT;
		private decimal _TotalTVA;
		private decimal _TotalGeneralTTC;
		/// <summary>
		/// Starts true so that the first read of any total triggers CalculTotal.
		/// </summary>
		private bool _TotalInvalidated = true;

		public decimal TotalHT
		{
			get 
			{
				if (_TotalInvalidated == true) { CalculTotal(); }
				return _TotalHT; 
			}
		}

		public decimal TotalTVA
		{
			get
			{
				if (_TotalInvalidated == true) { CalculTotal(); }
				return _TotalTVA;
			}
		}

		public decimal TotalGeneralTTC
		{
			get
			{
				if (_TotalInvalidated == true) { CalculTotal(); }
				return _TotalGeneralTTC;
			}
		}

		internal readonly CommandeClient _CommandeClient;
		public InfosProduit Produit
		{
			get { return _InfosProduit; }
		}		
		/// <summary>
		/// Summed from each detail's Qte_valide on every read; this value is not cached.
		/// </summary>
		public int TotalQteEnCommande
		{
			get
			{
				int Result = 0;
				foreach (DetailLigneCommandeClient detail in this)
				{
					Result += detail.Qte_valide;
				}
				return Result;
			}
		}
		public string NoLigne
		{
			get { return _NoLigne; }
		}

		#region +Nouvelles Propriétés Article Web
		string _Code_Ligne = "";
		public string Code_Ligne { get { return _Code_Ligne; } }
		DateTime _Date_Pre = DateTime.MinValue;

		public DateTime Date_Pre
		{
			get { return _Date_Pre; }
		}
		#endregion
		bool _HasBeenModified = false;
		public bool HasBeenModified
		{
			get { return _HasBeenModified; }
		}

		InfosProduit _InfosProduit = InfosProduit.Empty;

		internal LigneCommandeClient(CommandeClient Cde, InfosProduit Produit)
		{
			_CommandeClient = Cde;
			_InfosProduit = Produit;
		}

		/// <summary>
		/// Used by CreateFromDataReader to carry the stored line number, code and date.
		/// </summary>
		LigneCommandeClient(CommandeClient Cde, InfosProduit Produit, string NoLigne, string Code_Ligne, DateTime Date_Pre)
			: this(Cde, Produit)
		{
			_NoLigne = NoLigne;
			_Code_Ligne = Code_Ligne;
			_Date_Pre = Date_Pre;
		}

		#region Relations Sql
		/// <summary>
		/// Each column is aliased as alias_column, so "l" yields l.codeligne AS l_codeligne.
		/// CreateFromDataReader must receive the same aliases to find these columns.
		/// </summary>
		public static string GetSqlFields(string ligne_alias, string critmod_alias, string modele_alias, string niv1_alias, string niv2_alias, string niv3_alias, string niv4_alias, string sicrit_alias, string simod_alias)
		{
			return
				String.Format("{0}.no_si_ligcdecli AS {0}_no_si_ligcdecli, {0}.codeligne AS {0}_codeligne, {0}.date_pre AS {0}_date_pre", ligne_alias) + ", " +
				InfosProduit.GetSqlFields(critmod_alias, modele_alias, niv1_alias, niv2_alias, niv3_alias, niv4_alias, sicrit_alias, simod_alias);
		}

		public static LigneCommandeClient CreateFromDataReader(CommandeClient CdeCli, string alias_ligne, string alias_critmod, string alias_modele, string alias_niv1, string alias_niv2, string alias_niv3, string alias_niv4, string sicrit_alias, string simod_alias, IDataReader DataReader)
		{
			DateTime date = DateTime.MinValue;
			// A database null date_pre is kept as DateTime.MinValue.
			if (!DataReader.IsDBNull(DataReader.GetOrdinal(alias_ligne + "_date_pre"))) { date = DataReader.GetDateTime(DataReader.GetOrdinal(alias_ligne + "_date_pre")); }
			// The new line starts with no details; they are attached later through AddDetail.
			LigneCommandeClient NewLineCde = new LigneCommandeClient(CdeCli, InfosProduit.CreateFromDataReader(alias_critmod, alias_modele, alias_niv1, alias_niv2, alias_niv3, alias_niv4, sicrit_alias, simod_alias, DataReader),
				DataReader.GetString(DataReader.GetOrdinal(alias_ligne + "_no_si_ligcdecli")), DataReader.GetString(DataReader.GetOrdinal(alias_ligne + "_codeligne")), date);
			return NewLineCde;
		}

		/// <summary>
		/// Returns null when no detail yields an instruction, so a line without detail changes
		/// writes nothing. A missing NoCritmod throws before anything is built.
		/// </summary>
		public Instructions Sauvegarde(string No_Magasin)
		{
			if (_InfosProduit.NoCritmod == "") { throw new ArgumentException(LoadPack.Translate("Une propriété obligatoire à l'enregistrement n'a pas été renseignée"), "NoCritmod"); }

			Instructions Result = null;
			_HasBeenModified = false;
			// An empty NoLigne means the line is not stored yet, so an insert is built with
			// codeligne computed automatically. In that case the line counts as modified even when
			// Result stays null.
			if (_NoLigne == "")
			{
				_HasBeenModified = true;
				InstructionInsert SiLigCdeCli = new InstructionInsert("si_ligcdecli", new Field[] { new Field("no_si_entcdecli", _CommandeClient.NoCde), new Field("no_critmod", _InfosProduit.NoCritmod) }, new AutoCalCul[] { new AutoMulti("codeligne") });
				foreach (DetailLigneCommandeClient detail in _DetailsCommande.Values)
				{
					Instructions curinst = detail.Sauvegarde(_InfosProduit.NoCritmod, No_Magasin);
					if (curinst != null) { SiLigCdeCli.Instructions.Add(curinst); }
				}
				if (SiLigCdeCli.Instructions.Count > 0)
				{
					Result = new Instructions();
					Result.Add(SiLigCdeCli);
				}
			}
			else
			{
				InstructionUpdate SiLigCdeCli = new InstructionUpdate("si_ligcdecli", new Field[] { new Field("no_si_entcdecli", _CommandeClient.NoCde) }, _NoLigne);
				foreach (DetailLigneCommandeClient detail in _DetailsCommande.Values)
				{
					Instructions curinst = detail.Sauvegarde(_InfosProduit.NoCritmod, No_Magasin);
					// On update, the line is marked modified if any detail reports a modification.
					_HasBeenModified |= detail.HasBeenModified;
					if (curinst != null) { SiLigCdeCli.Instructions.Add(curinst); }

				}
				if (SiLigCdeCli.Instructions.Count > 0)
				{
					Result = new Instructions();
					Result.Add(SiLigCdeCli);
				}
			}
			return Result;
		}
		#endregion

		#region Gestion de la liste

		internal void AddDetail(DetailLigneCommandeClient detail)
		{
			// A duplicate size is ignored, so the first detail added for a size is kept.
			if (_DetailsCommande.ContainsKey(detail.Taille.NoLibTaille) == false) { _DetailsCommande.Add(detail.Taille.NoLibTaille, detail); }
		}

		internal DetailLigneCommandeClient AddQte(InfosTaille Taille, int qte, DetailLigneCommandeClient.DetailCommandeClientArgs Args)
		{
			// Throws on a null size or an empty size code. An existing detail for the size is
			// reused, or a new one is created and registered.
			if (Taille == null || Taille.NoLibTaille == "") { throw (new ArgumentException(LoadResources.LoadPack.Translate("La taille est introuvable !"), "Taille")); }
			DetailLigneCommandeClient detClient = null;
			if (_DetailsCommande.ContainsKey(Taille.NoLibTaille) == true) { detClient = _DetailsCommande[Taille.NoLibTaille]; }
			else { detClient = new DetailLigneCommandeClient(this, Taille); _DetailsCommande.Add(Taille.NoLibTaille, detClient); }
			detClient.AddQte(qte,Args);
			Invalidate();
			return detClient;
		}

		internal DetailLigneCommandeClient FixedQte(InfosTaille Taille, int qte, DetailLigneCommandeClient.DetailCommandeClientArgs Args)
		{
			if (Taille == null || Taille.NoLibTaille == "") { throw (new ArgumentException(LoadResources.LoadPack.Translate("La taille est introuvable !"), "Taille")); }
			DetailLigneCommandeClient detClient = null;
			if (_DetailsCommande.ContainsKey(Taille.NoLibTaille) == true) { detClient = _DetailsCommande[Taille.NoLibTaille]; }
			else { detClient = new DetailLigneCommandeClient(this, Taille); _DetailsCommande.Add(Taille.NoLibTaille, detClient); }
			// Differs from AddQte only by calling detail.FixeQte.
			detClient.FixeQte(qte, Args);
			Invalidate();
			return detClient;
		}

		internal void ChangeQte(InfosTaille Taille, int qte, decimal Pv)
		{
			if (Taille == null || Taille.NoLibTaille == "") { throw (new ArgumentException(LoadResources.LoadPack.Translate("La taille est introuvable !"), "Taille")); }
			DetailLigneCommandeClient detClient = null;
			if (_DetailsCommande.ContainsKey(Taille.NoLibTaille) == true) { detClient = _DetailsCommande[Taille.NoLibTaille]; }
			else { detClient = new DetailLigneCommandeClient(this, Taille); _DetailsCommande.Add(Taille.NoLibTaille, detClient); }
			detClient.ChangeQte(qte, Pv);
			Invalidate();
		}
		#endregion

		internal void Annulation(string NoLibTaille, int qte_annulation)
		{
			// The size must already exist, since the indexer throws KeyNotFoundException
			// otherwise.
			DetailLigneCommandeClient CommandeClient = _DetailsCommande[NoLibTaille];
			// Total cancelled may not exceed ordered minus shipped. With Qte_cde 10, Qte_exp 3 and
			// Qte_annul 2, up to 5 more can be cancelled, and 6 throws.
			if (CommandeClient.Qte_annul + qte_annulation > CommandeClient.Qte_cde - CommandeClient.Qte_exp) { throw(new Exception(LoadPack.Translate("Il est impossible d'annuler plus que ce qui a été commandé, ni les quantités déjà livrées !"))); }
			CommandeClient.Qte_annul += qte_annulation;
			Invalidate();
		}
		internal void Annulation()
		{
			foreach(DetailLigneCommandeClient c in _DetailsCommande.Values)
			{
				// Cancels every ordered quantity on each detail without the shipped-quantity check
				// used above.
				c.Qte_annul = c.Qte_cde;
			}
			Invalidate();
		}

		#region Gestion des taille de l'article au sein de la commande
		public bool ContainsDetail(string No_Article)
		{
			return _DetailsCommande.ContainsKey(No_Article);
		}
		public DetailLigneCommandeClient FindDetailByNoLibTaille(string No_Article)
		{
			if (_DetailsCommande.ContainsKey(No_Article))
			{
				return _DetailsCommande[No_Article];
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region IEnumerator<DetailLigneCommandeClient> Membres

		/// <summary>
		/// Permet l'invalidation du cache des valeurs en cours
		/// </summary>
		private void Invalidate()
		{
			_TotalInvalidated = true;
		}

		/// <summary>
		/// Force le recalcul des totaux de manière "sale"
		/// </summary>
		private void CalculTotal()
		{
			// TTC and TVA are summed over the details, and HT is derived from them: TTC 120 with
			// TVA 20 gives HT 100.
			_TotalGeneralTTC = 0;
			_TotalTVA = 0;
			foreach (DetailLigneCommandeClient detail in _DetailsCommande.Values)
			{
				_TotalGeneralTTC += detail.TotalGeneralTTC;
				_TotalTVA += detail.TotalTVA;
			}
			_TotalHT = _TotalGeneralTTC - _TotalTVA;
			_TotalInvalidated = false;
		}

		/// <summary>
		/// Nécésaire pour implémenter l'interface Ienumerable
		/// </summary>
		public IEnumerator<DetailLigneCommandeClient> GetEnumerator()
		{
			// Enumerates the details in the dictionary's value order.
			return ((IEnumerable<DetailLigneCommandeClient>)_DetailsCommande.Values).GetEnumerator();
		}

		#endregion

		#region IEnumerable Membres

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)_DetailsCommande.Values).GetEnumerator();
		}
		#endregion

		/// <summary>
		/// Méthode utilisée par la commande lors du duplication de celle-ci.
		/// </summary>
		internal void PasseEnNewLigne()
		{
			// With NoLigne empty, the next Sauvegarde takes the insert branch.
			_NoLigne = "";
			_Code_Ligne = "";
			foreach (DetailLigneCommandeClient detail in _DetailsCommande.Values)
			{
				detail.PasseEnNewDetail();
			}
		}
	}
}
