using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using DesignProgress;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;

namespace Objectif
{
	/// <summary>
	/// Permet de charger (et de sauvegarder) une liste d'objectifs
	/// </summary>
	public class ManageObjectifs : IEnumerable<ManageObjectifsGroup>
	{
		/// <summary>
		/// Picks the target table, entity column and sales query used for loading and saving.
		/// </summary>
		public enum TypesObjectif
		{
			Magasin,
			Vendeur
		}

		#region Caches
		// cache
		private readonly Dictionary<string, ManageObjectifsGroup> _ObjectifsParEntite = new Dictionary<string, ManageObjectifsGroup>();
		/// <summary>
		/// The constructor always overwrites this default.
		/// </summary>
		private readonly TypesObjectif _TypeObjectif = TypesObjectif.Vendeur;
		private decimal _TotalObjectifsToDo = 0;
		private decimal _TotalObjectifsDone = 0;

		// changement de l'interface pour la gestion mois par mois
		private Dictionary<string, decimal> _ObjectifAn = new Dictionary<string, decimal>();
		private Dictionary<string, decimal> _RealiserAn = new Dictionary<string, decimal>();

		/// <summary>
		/// Utile afin de mettre à jours les cache
		/// </summary>
		internal void InvalidateCaches()
		{
		}
		/// <summary>
		/// Calculer les "caches" ! (normalement itéré une seule fois à petite vitesse, mais bon, ca c'est juste un rêve)
		/// </summary>
		private void CalculCaches()
		{
			// Totals are rebuilt from scratch on every read, so they always reflect the latest
			// edits, at the cost of a full pass each time.
			this._TotalObjectifsDone = 0;
			this._TotalObjectifsToDo = 0;

			foreach (ManageObjectifsGroup MyGroup in this)
			{
				this._TotalObjectifsToDo += MyGroup.TotalObjectifsToDo;
				this._TotalObjectifsDone += MyGroup.TotalObjectifsDone;
			}
		}
		#endregion

		#region Proprietes
		/// <summary>
		/// Type d'objectifs chargé (vendeur, magasin)
		/// </summary>
		public TypesObjectif TypeObjectif
		{
			get
			{
				return this._TypeObjectif;
			}
		}

		/// <summary>
		/// Permet de savoir si un des objectifs a été modifié
		/// </summary>
		public bool HasBeenModified
		{
			get
			{
				foreach (ManageObjectifsGroup group in this)
				{
					if (group.HasBeenModified)
						return true;
				}
				return false;
			}
		}

		// indexer sur les objectifs dotés de leur date.
		public ManageObjectifsDetail this[string noEntite, DateTime date]
		{
			get
			{
				// Reading an unknown entity creates it with a zero target for that date, so
				// lookups never fail but do grow the collection.
				if (!this._ObjectifsParEntite.ContainsKey(noEntite))
					this.ModifierObjectif(noEntite, date, 0);
				return this._ObjectifsParEntite[noEntite][date];
			}
		}

		// indexer sur les objectifs.
		public ManageObjectifsGroup this[string noEntite]
		{
			get
			{
				// Reading an unknown entity adds an empty group, which Sauvegarde will then visit.
				if (!this._ObjectifsParEntite.ContainsKey(noEntite))
					this._ObjectifsParEntite.Add(noEntite, new ManageObjectifsGroup(this, noEntite));
				return this._ObjectifsParEntite[noEntite];
			}
		}

		// total des objectifs à réaliser
		public decimal TotalObjectifsToDo
		{
			get
			{
				this.CalculCaches();
				return this._TotalObjectifsToDo;
			}
		}
		// réalisations
		public decimal TotalObjectifsDone
		{
			get
			{
				this.CalculCaches();
				return this._TotalObjectifsDone;
			}
		}

		#endregion

		#region Chargement / affectation des objectifs
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="typeObjectif">Type d'objectifs</param>
		public ManageObjectifs(TypesObjectif typeObjectif)
		{
			this._TypeObjectif = typeObjectif;
		}

		/// <summary>
		/// Permet de modifier un objectif
		/// </summary>
		/// <param name="noEntite">Entité concernée</param>
		/// <param name="date">Date de l'objectif concernée</param>
		/// <param name="objectif">Nouvelle valeur de l'objectif</param>
		public void ModifierObjectif(string noEntite, DateTime date, decimal objectif)
		{
			// Unknown entities get a new group, so the first edit for a new entity is kept and
			// later saved as an insert.
			if (this._ObjectifsParEntite.ContainsKey(noEntite))
			{
				this._ObjectifsParEntite[noEntite].ModifierObjectif(date, objectif);
			}
			else
			{
				ManageObjectifsGroup MyGroup = new ManageObjectifsGroup(this, noEntite);
				MyGroup.ModifierObjectif(date, objectif);
				this._ObjectifsParEntite.Add(noEntite, MyGroup);
			}
		}

		/// <summary>
		/// Month the loaded targets belong to, taken from the start date; set by both loading
		/// methods.
		/// </summary>
		internal int _Mois;

		/// <summary>
		/// Permet de charger tous les objectifs
		/// </summary>
		/// <param name="Source">traitement en background faisant appel à cette méthode</param>
		/// <param name="SqlPool">Connexion(s) ouverte(s)</param>
		/// <param name="dateDebut">Date de début (si MyType == magasin, ne sert pas)</param>
		/// <param name="dateFin">Date de fin (si MyType == magasin, ne sert pas)</param>
		/// <param name="Tous">Permet de tous les charger (si vrai, noEntites est ignoré)</param>
		/// <param name="noEntites">Si (Tous == false), va récupérer uniquement les entites spécifiées</param>
		public void LoadObjectifs(Traitment Source, ISqlConnectionsPool SqlPool, DateTime dateDebut, DateTime dateFin, bool Tous, params string[] noEntites)
		{
			// 10 -> OCT et 10.5 -> NOV après arrondi
			this._Mois = dateDebut.AddDays(15).Month;

			// Any value outside the enum throws, so a new target type needs its own loader here.
			switch (this._TypeObjectif)
			{
				case TypesObjectif.Magasin:
					LoadObjectifsMagasins(Source, SqlPool, dateDebut, dateFin, Tous, noEntites);
					break;
				case TypesObjectif.Vendeur:
					LoadObjectifsVendeurs(Source, SqlPool, dateDebut, dateFin, Tous, noEntites);
					break;
				default:
					throw new NotSupportedException();
			}

		}

		private void LoadObjectifsVendeurs(Traitment Source, ISqlConnectionsPool SqlPool, DateTime dateDebut, DateTime dateFin, bool Tous, params string[] noVendeurs)
		{
			// Loading replaces everything in memory; unsaved edits are lost.
			this._ObjectifsParEntite.Clear();

			// prélèvement des objectifs
			StringBuilder MySql = new StringBuilder();
			MySql.Append("SELECT o.no_objectifs_vendeur AS o_id, o.no_vendeur AS o_no_entite, UPPER(o.date_vte) AS o_date_vte, o.ca_prev AS o_ca_prev FROM objectifs_vendeur AS o ");
			MySql.AppendFormat("WHERE o.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(dateDebut), StringSQL.FormatSQLDate(dateFin));

			// The entity filter applies only when Tous is false and at least one number is given;
			// otherwise all entities in the date range are read.
			if (noVendeurs != null && noVendeurs.Length > 0 && !Tous)
				MySql.AppendFormat(" AND o.no_vendeur IN ({0})", StringSQL.GenerationIN(noVendeurs));

			SQLDirectReader sqlReaderObjectifs = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderObjectifs.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getObjectifs_DatasTraitment);
			// Targets must be read before sales: sales rows for an entity or date with no target
			// create a zero-target entry through the two-key indexer.
			sqlReaderObjectifs.Execute(Source);

			// prélèvement des ventes
			MySql = new StringBuilder();
			// Per-salesperson sales are summed from line details (pvt-remise), not from the header
			// total used for stores.
			MySql.Append("SELECT d.no_vendeur AS no_entite, e.date_vte AS date_vte, SUM(pvt-remise) AS ca FROM detvte AS d LEFT JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) ");
			MySql.AppendFormat("WHERE e.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(dateDebut), StringSQL.FormatSQLDate(dateFin));

			if (noVendeurs != null && noVendeurs.Length > 0 && !Tous)
				MySql.AppendFormat(" AND d.no_vendeur IN ({0})", StringSQL.GenerationIN(noVendeurs));

			MySql.Append(" GROUP BY d.no_vendeur, e.date_vte");

			SQLDirectReader sqlReaderRealise = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderRealise.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getRealise_DatasTraitment);
			sqlReaderRealise.Execute(Source);

			this.InvalidateCaches();
		}

		private void getRealise_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string noEntite = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_entite"));
				DateTime date = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("date_vte")));
				decimal ca = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ca"));

				// A later row for the same entity and date replaces the done value rather than
				// adding to it.
				this[noEntite, date].ModifierObjectifDone(ca);
			}
		}

		private void LoadObjectifsMagasins(Traitment Source, ISqlConnectionsPool SqlPool, DateTime dateDebut, DateTime dateFin, bool Tous, params string[] noMagasins)
		{
			// Loading replaces everything in memory; unsaved edits are lost.
			this._ObjectifsParEntite.Clear();

			// prélèvement des objectifs
			StringBuilder MySql = new StringBuilder();
			MySql.Append("SELECT o.no_objectif AS o_id, o.no_magasin AS o_no_entite, UPPER(o.date_vte) AS o_date_vte, o.ca_prev AS o_ca_prev FROM objectif AS o ");
			MySql.AppendFormat("WHERE o.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(dateDebut), StringSQL.FormatSQLDate(dateFin));

			if (noMagasins != null && noMagasins.Length > 0 && !Tous)
				MySql.AppendFormat(" AND o.no_magasin IN ({0})", StringSQL.GenerationIN(noMagasins));

			SQLDirectReader sqlReaderObjectifs = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderObjectifs.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getObjectifs_DatasTraitment);
			// Targets must be read before sales, as for salespeople.
			sqlReaderObjectifs.Execute(Source);

			// prélèvement des ventes
			MySql = new StringBuilder();
			MySql.Append("SELECT e.no_magasin AS no_entite, e.date_vte AS date_vte, SUM(e.ca_reel) AS ca FROM entvte AS e ");
			MySql.AppendFormat("WHERE e.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(dateDebut), StringSQL.FormatSQLDate(dateFin));

			if (noMagasins != null && noMagasins.Length > 0 && !Tous)
				MySql.AppendFormat(" AND e.no_magasin IN ({0})", StringSQL.GenerationIN(noMagasins));

			MySql.Append(" GROUP BY e.no_magasin, e.date_vte");

			SQLDirectReader sqlReaderRealise = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderRealise.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getRealise_DatasTraitment);
			sqlReaderRealise.Execute(Source);

			this.InvalidateCaches();
		}
		#endregion chargement objectifs

		#region Chargement objectifs annees
		// Lecture avec récupération N-1 pour Performances magasins
		public void LectureSurUnAn(Traitment Source, ISqlConnectionsPool SqlPool, DateTime DateRef, bool Tous, params string[] nos)
		{
			// Unlike LoadObjectifs, the month comes straight from DateRef, without the 15-day
			// shift.
			this._Mois = DateRef.Month;
			if (this.TypeObjectif == TypesObjectif.Magasin)
				_LectureSurUnAnMagasin(Source, SqlPool, DateRef, Tous, nos);
			else if (this.TypeObjectif == TypesObjectif.Vendeur)
				_LectureSurUnAnVendeur(Source, SqlPool, DateRef, Tous, nos);
		}

		// appel interne
		// DateRef = mois courant. On va prendre mois courant - 11 à mois courant soit 12 mois
		private void _LectureSurUnAnMagasin(Traitment Source, ISqlConnectionsPool SqlPool, DateTime DateRef, bool Tous, params string[] nos)
		{
			this._ObjectifAn.Clear();
			this._RealiserAn.Clear();

			// Window of 12 calendar months ending with DateRef's month, e.g. DateRef in March 2024
			// gives 1 April 2023 to 31 March 2024.
			DateTime premierJour = FormatDate.PremierJourDuMois(DateRef.AddMonths(-11));
			DateTime dernierJour = FormatDate.DernierJourDuMois(DateRef);

			// prélèvement des objectifs
			StringBuilder MySql = new StringBuilder();
			// One row per year and month; the keys built from it are "year-month" with no zero
			// padding, e.g. "2024-3".
			MySql.Append("SELECT EXTRACT(YEAR FROM o.date_vte) AS annee, EXTRACT(MONTH FROM o.date_vte) AS mois, SUM(o.ca_prev) AS o_ca_prev FROM objectif AS o ");
			MySql.AppendFormat("WHERE o.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(premierJour), StringSQL.FormatSQLDate(dernierJour));

			if (nos != null && nos.Length > 0 && !Tous)
				MySql.AppendFormat(" AND o.no_magasin IN ({0})", StringSQL.GenerationIN(nos));
			MySql.Append(" GROUP BY EXTRACT(YEAR FROM o.date_vte), EXTRACT(MONTH FROM o.date_vte)");
			MySql.Append(" ORDER BY EXTRACT(YEAR FROM o.date_vte), EXTRACT(MONTH FROM o.date_vte)");
			SQLDirectReader sqlReaderObjectifs = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderObjectifs.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getObjectifsAn_DatasTraitment);
			sqlReaderObjectifs.Execute(Source);

			// prélèvement des ventes
			MySql = new StringBuilder();
			MySql.Append("SELECT EXTRACT(YEAR FROM e.date_vte) AS annee, EXTRACT(MONTH FROM e.date_vte) AS mois, SUM(e.ca_reel) AS ca FROM entvte AS e ");
			MySql.AppendFormat("WHERE e.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(premierJour), StringSQL.FormatSQLDate(dernierJour));
			if (nos != null && nos.Length > 0 && !Tous)
				MySql.AppendFormat(" AND e.no_magasin IN ({0})", StringSQL.GenerationIN(nos));
			MySql.Append(" GROUP BY EXTRACT(YEAR FROM e.date_vte), EXTRACT(MONTH FROM e.date_vte)");
			MySql.Append(" ORDER BY EXTRACT(YEAR FROM e.date_vte), EXTRACT(MONTH FROM e.date_vte)");
			SQLDirectReader sqlReaderRealise = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderRealise.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getRealiseAn_DatasTraitment);
			sqlReaderRealise.Execute(Source);

		}

		// appel interne
		// DateRef = mois courant. On va prendre mois courant - 11 à mois courant soit 12 mois
		private void _LectureSurUnAnVendeur(Traitment Source, ISqlConnectionsPool SqlPool, DateTime DateRef, bool Tous, params string[] nos)
		{
			// Both year caches are emptied first, so months with no rows read back as 0.
			this._RealiserAn.Clear();
			this._ObjectifAn.Clear();

			DateTime premierJour = FormatDate.PremierJourDuMois(DateRef.AddMonths(-11));
			DateTime dernierJour = FormatDate.DernierJourDuMois(DateRef);

			// prélèvement des objectifs
			StringBuilder MySql = new StringBuilder();
			MySql.Append("SELECT EXTRACT(YEAR FROM o.date_vte) AS annee, EXTRACT(MONTH FROM o.date_vte) AS mois, SUM(o.ca_prev) AS o_ca_prev FROM objectifs_vendeur AS o ");
			MySql.AppendFormat("WHERE o.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(premierJour), StringSQL.FormatSQLDate(dernierJour));

			if (nos != null && nos.Length > 0 && !Tous)
				MySql.AppendFormat(" AND o.no_vendeur IN ({0})", StringSQL.GenerationIN(nos));
			MySql.Append(" GROUP BY EXTRACT(YEAR FROM o.date_vte), EXTRACT(MONTH FROM o.date_vte)");
			MySql.Append(" ORDER BY EXTRACT(YEAR FROM o.date_vte), EXTRACT(MONTH FROM o.date_vte)");
			SQLDirectReader sqlReaderObjectifs = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderObjectifs.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getObjectifsAn_DatasTraitment);
			sqlReaderObjectifs.Execute(Source);

			// prélèvement des ventes
			MySql = new StringBuilder();
			// Salesperson sales use line details, matching LoadObjectifsVendeurs.
			MySql.Append("SELECT EXTRACT(YEAR FROM e.date_vte) AS annee, EXTRACT(MONTH FROM e.date_vte) AS mois, SUM(pvt-remise) AS ca FROM detvte AS d LEFT JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) ");
			MySql.AppendFormat("WHERE e.date_vte BETWEEN '{0}' AND '{1}'", StringSQL.FormatSQLDate(premierJour), StringSQL.FormatSQLDate(dernierJour));
			if (nos != null && nos.Length > 0 && !Tous)
				MySql.AppendFormat(" AND d.no_vendeur IN ({0})", StringSQL.GenerationIN(nos));
			MySql.Append(" GROUP BY EXTRACT(YEAR FROM e.date_vte), EXTRACT(MONTH FROM e.date_vte)");
			MySql.Append(" ORDER BY EXTRACT(YEAR FROM e.date_vte), EXTRACT(MONTH FROM e.date_vte)");
			SQLDirectReader sqlReaderRealise = new SQLDirectReader(SqlPool, MySql.ToString());
			sqlReaderRealise.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(getRealiseAn_DatasTraitment);
			sqlReaderRealise.Execute(Source);
		}


		private void getRealiseAn_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				// Key is "year-month" from columns 0 and 1; Add throws on a duplicate key, which
				// the GROUP BY prevents.
				string cle = string.Format("{0}-{1}", SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
				this._RealiserAn.Add(cle, SqlDataResult.DataReader.GetDecimal(2));
			}
		}

		private void getObjectifsAn_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				string cle = string.Format("{0}-{1}", SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
				this._ObjectifAn.Add(cle, SqlDataResult.DataReader.GetDecimal(2));
			}
		}

		public decimal GetObjectifsAn(string Cle)
		{
			// Missing months return 0 rather than throwing.
			if (this._ObjectifAn.ContainsKey(Cle))
				return this._ObjectifAn[Cle];
			return 0;
		}

		public decimal GetRealiserAn(string Cle)
		{
			if (this._RealiserAn.ContainsKey(Cle))
				return this._RealiserAn[Cle];
			return 0;
		}
		#endregion

		/// <summary>
		/// Each row goes to its entity's group, which is created on first sight.
		/// </summary>
		private void getObjectifs_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string noEntite = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("o_no_entite"));
				if (!this._ObjectifsParEntite.ContainsKey(noEntite))
				{
					ManageObjectifsGroup MyGroup = new ManageObjectifsGroup(this, noEntite);
					this._ObjectifsParEntite.Add(noEntite, MyGroup);
				}
				this._ObjectifsParEntite[noEntite].LoadFromDataReader(SqlDataResult.DataReader);
			}
		}

		#region Sauvegarde
		/// <summary>
		/// Sauvegarder (insert / update)
		/// </summary>
		/// <param name="sqlPool">Connexion(s) ouverte(s)</param>
		/// <returns>Les instructions de replication et de rafraichissement</returns>
		public Instructions Sauvegarde(ProgressTraitment traitment, ISqlConnectionsPool sqlPool)
		{
			Instructions MyInstructions = new Instructions();
			// Each group contributes only changed details; unchanged targets add nothing.
			foreach (ManageObjectifsGroup group in this)
			{
				MyInstructions.Add(group.Sauvegarde(traitment, sqlPool));
			}
			return MyInstructions;
		}
		#endregion

		#region IEnumerable<ManageObjectifsGroup> Members

		public IEnumerator<ManageObjectifsGroup> GetEnumerator()
		{
			return this._ObjectifsParEntite.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this._ObjectifsParEntite.Values.GetEnumerator();
		}

		#endregion

		#region Methodes utilitaires
		// on retourne le total des objectifs à faire aux jours donnés (pour une entité)
		/// <summary>
		/// Calcul le total des objectifs à réaliser pour une date donnée
		/// </summary>
		/// <param name="date">Date de l'objectif à réaliser</param>
		/// <returns>Objectif à réaliser</returns>
		public decimal CalculTotalObjectifsToDoParDate(DateTime date)
		{
			decimal Total = 0;
			foreach (ManageObjectifsGroup group in this)
			{
				// Reading group[date] may create a zero entry for that date in each group.
				Total += group[date].ObjectifToDo;
			}
			return Total;
		}
		/// <summary>
		/// Calcul le total réalisé pour une date donnée
		/// </summary>
		/// <param name="date">Date de l'objectif réalisé</param>
		/// <returns>Objectif à réalisé</returns>
		public decimal CalculTotalObjectifsDoneParDate(DateTime date)
		{
			decimal Total = 0;
			foreach (ManageObjectifsGroup group in this)
			{
				Total += group[date].ObjectifDone;
			}
			return Total;
		}

		/// <summary>
		/// Efface (met à 0) les objectifs d'une entité
		/// </summary>
		/// <param name="noEntite">No de l'entité</param>
		public void Empty(string noEntite)
		{
			this[noEntite].Empty();
		}
		/// <summary>
		/// L'entité de destination prend les objectifs (mode remplacement) de l'entité source
		/// </summary>
		/// <param name="noEntiteSource">Entité source</param>
		/// <param name="noEntiteDestination">Entité destination</param>
		public void Copy(string noEntiteSource, string noEntiteDestination)
		{
			this[noEntiteDestination].CopyFrom(this[noEntiteSource]);
		}

		/// <summary>
		/// L'entité de destination prend les objectifs (mode addition) de l'entité source
		/// </summary>
		/// <param name="noEntiteSource">Entité source</param>
		/// <param name="noEntiteDestination">Entité destination</param>
		public void Add(string noEntiteSource, string noEntiteDestination)
		{
			this[noEntiteDestination].AddFrom(this[noEntiteSource]);
		}

		/// <summary>
		/// Recopier l'intégralité des objectifs
		/// </summary>
		/// <param name="Source">ManageObjectifs source</param>
		public void CopyFrom(ManageObjectifs Source)
		{
			// Existing entities are zeroed, not removed, so entities absent from the source end up
			// with zero targets that save as changes.
			foreach (ManageObjectifsGroup Objectifs in this)
			{
				Objectifs.Empty();
			}
			foreach (ManageObjectifsGroup Objectifs in Source)
			{
				// The indexer creates the destination group when the source has an entity this one
				// lacks.
				this[Objectifs.NoEntite].CopyFrom(Objectifs);
			}
		}
		#endregion
	}
}
