/*
 * Holds one entity's objectives keyed by date, each a ManageObjectifsDetail, inside a parent
 * ManageObjectifs collection. Rows from a data reader and edits through ModifierObjectif create or
 * update the detail for a date, while the indexer asks the parent to add a zero objective for an
 * unknown date. The totals are recomputed on each read over the details that fall in the parent's
 * month. Saving gathers each detail's instructions into one list, and Empty, CopyFrom and AddFrom
 * reset or combine groups date by date.
 */
using System;
using System.Data;
using TemplateObjet;
using RepGestionSQL;
using RepGestionBase.Replication;
using RepCommon;

namespace Objectif
{
	public class ManageObjectifsGroup : System.Collections.Generic.IEnumerable<ManageObjectifsDetail>
	{
		private string _NoEntite;
		public string NoEntite
		{
			get
			{
				return this._NoEntite;
			}
		}
		private readonly ManageObjectifs _EnsembleObjectifs;
		private readonly System.Collections.Generic.Dictionary<DateTime, ManageObjectifsDetail> _details = new System.Collections.Generic.Dictionary<DateTime, ManageObjectifsDetail>();
		private decimal _TotalObjectifsToDo;
		private decimal _TotalObjectifsDone;

		public ManageObjectifsGroup(ManageObjectifs ensembleObjectifs, string noEntite)
		{
			this._NoEntite = noEntite;
			this._EnsembleObjectifs = ensembleObjectifs;
		}
		public ManageObjectifs ObjectifsGlobaux
		{
			get
			{
				return this._EnsembleObjectifs;
			}
		}
		public ManageObjectifsDetail this[System.DateTime date]
		{
			get
			{
				// An unknown date is handed to the parent collection with a zero objective; the
				// lookup below throws KeyNotFoundException unless that call added the date to this
				// group.
				if (!this._details.ContainsKey(date))
				{
					this._EnsembleObjectifs.ModifierObjectif(this._NoEntite, date, 0);
				}
				return this._details[date];
			}
		}

		public decimal TotalObjectifsToDo
		{
			get
			{
				this.CalculCaches();
				return this._TotalObjectifsToDo;
			}
		}
		public decimal TotalObjectifsDone
		{
			get
			{
				this.CalculCaches();
				return this._TotalObjectifsDone;
			}
		}
		public bool HasBeenModified
		{
			get
			{
				foreach (ManageObjectifsDetail a in this)
				{
					if (a.HasBeenModified)
						return true;
				}
				return false;
			}
		}

		internal void InvalidateCaches()
		{
			this._EnsembleObjectifs.InvalidateCaches();
		}
		/// <summary>
		/// Runs on every total read and counts only the details whose month matches the parent's
		/// _Mois, so with _Mois 3, a March objective of 10 and an April one of 5 give a to-do total
		/// of 10.
		/// </summary>
		private void CalculCaches()
		{
			this._TotalObjectifsDone = 0;
			this._TotalObjectifsToDo = 0;

			foreach (ManageObjectifsDetail detail in this)
			{
				if (detail.Date.Month == detail.Objectifs.ObjectifsGlobaux._Mois)
				{
					this._TotalObjectifsToDo += detail.ObjectifToDo;
					this._TotalObjectifsDone += detail.ObjectifDone;
				}
			}
		}

		public void LoadFromDataReader(IDataReader sqlData)
		{
			// Each row overwrites the entity number, and a new date gets a zero-objective detail
			// that the row then fills.
			this._NoEntite = sqlData.GetString(sqlData.GetOrdinal("o_no_entite"));
			DateTime validDate = StringSQL.FromSQLDateTime(sqlData.GetString(sqlData.GetOrdinal("o_date_vte")));
			if (!this._details.ContainsKey(validDate))
			{
				ManageObjectifsDetail detail = new ManageObjectifsDetail(this, "", validDate, 0);
				this._details.Add(validDate, detail);
			}
			this._details[validDate].LoadFromDataReader(sqlData);
			this.InvalidateCaches();
		}
		public void ModifierObjectif(DateTime date, decimal objectif)
		{
			if (this._details.ContainsKey(date))
			{
				this._details[date].ModifierObjectif(objectif);
			}
			else
			{
				ManageObjectifsDetail detail = new ManageObjectifsDetail(this, "", date, objectif);
				this._details.Add(date, detail);
			}
		}
		public System.Collections.Generic.IEnumerator<ManageObjectifsDetail> GetEnumerator()
		{
			return this._details.Values.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this._details.Values.GetEnumerator();
		}

		/// <summary>
		/// Sauvegarde des objectifs
		/// </summary>
		/// <returns>Toujours une liste d'instructions</returns>
		public Instructions Sauvegarde(ProgressTraitment traitment, ISqlConnectionsPool sqlPool)
		{
			Instructions retour = new Instructions();
			foreach (ManageObjectifsDetail detail in this)
			{
				retour.Add(detail.Sauvegarde(traitment, sqlPool));
			}
			return retour;
		}
		public void Empty()
		{
			// The entries are set to zero rather than removed, so Sauvegarde still visits them.
			foreach (ManageObjectifsDetail detail in this)
				detail.ModifierObjectif(0);
		}
		public void CopyFrom(ManageObjectifsGroup group)
		{
			// Emptying first leaves dates that are missing from the source at zero instead of
			// keeping their old values.
			this.Empty();
			foreach (ManageObjectifsDetail detail in group)
				this.ModifierObjectif(detail.Date, detail.ObjectifToDo);
		}
		public void AddFrom(ManageObjectifsGroup group)
		{
			foreach (ManageObjectifsDetail detail in group)
				this.ModifierObjectif(detail.Date, this[detail.Date].ObjectifToDo + detail.ObjectifToDo);
		}
	}
}
