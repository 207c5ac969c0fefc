using System;
using System.Collections.Generic;

using RepGestionSQL;

using RepGestionBase;

using TemplateObjet;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;


using InfosReaders;
using RepCommon;

namespace sydaZo.IPSIO
{
	public class ipsRevisionsToDo
	{
		/// <summary>Associe des listes d'stringIds à chaque revision</summary>
		private Dictionary<long, System.Collections.Generic.List<string>> Data = new Dictionary<long, System.Collections.Generic.List<string>>();

		/// <summary>Liste les révisions, permet de sélectionner plus rapidement dans les index</summary>
		private List<long> Revisions = new List<long>();

		/// <summary>Le nombre d'id total stockées</summary>
		private int _Count;
		/// <summary>Le nombre d'id total stockées</summary>
		public int Count
		{
			get
			{
				return _Count;
			}
		}

		/// <summary>Ajoute une id à la liste des ids d'une révision. Si cette révision n'est pas encore dans le stockage, on la crée.</summary>
		public void Add(long Revision, string Reference)
		{
			if (!this.Data.ContainsKey(Revision))
			{
				this.Data.Add(Revision, new System.Collections.Generic.List<string>());
				this.Revisions.Add(Revision);
			}
			this.Data[Revision].Add(Reference);
			this._Count++;
		}

		/// <summary>Ajoute une liste d'stringIds à la liste des ids d'une révision. Si cette révision n'est pas encore dans le stockage, on la crée.</summary>
		public void Add(long Revision, System.Collections.Generic.List<string> References)
		{
			if (!Data.ContainsKey(Revision))
			{
				Data.Add(Revision, new System.Collections.Generic.List<string>());
				Revisions.Add(Revision);
			}
			Data[Revision].AddRange(References);
			this._Count += References.Count;
		}

		/// <summary>Retourne la liste d'stringIds d'une révision</summary>
		public List<string> GetReferencesForRevision(long Revision)
		{
			if (Data.ContainsKey(Revision))
			{
				return this.Data[Revision];
			}
			else
			{
				return new List<string>();
			}
		}

		public List<string> GetReferences()
		{
			List<string> oList = new List<string>();
			foreach (KeyValuePair<long, List<string>> p in this.Data)
			{
				oList.AddRange(p.Value);
			}
			return oList;
		}

		/// <summary>Découpe les révisions pour en garder des paquets de moins de Limit ids</summary>
		public List<List<long>> SplitRevisions(int Limit)
		{
			List<List<long>> Splits = new List<List<long>>();

			List<long> CurrentSplit = new List<long>();
			Int32 CurrentSize = 0;

			foreach (long CR in this.Revisions)
			{
				if (CurrentSize > 0 && CurrentSize + this.Data[CR].Count > Limit)
				{
					if (CurrentSplit.Count > 0)
					{
						Splits.Add(CurrentSplit);
					}
					CurrentSplit = new List<long>();
					CurrentSize = 0;
				}

				CurrentSize += this.Data[CR].Count;
				CurrentSplit.Add(CR);
			}

			if (CurrentSplit.Count > 0)
			{
				Splits.Add(CurrentSplit);
			}

			return Splits;
		}

		///<summary>Supprimer les Ids de la liste qui ne sont pas incluses dans la liste en paramètre</summary>
		public void KeepOnlyIds(IEnumerable<string> Ids)
		{
			Dictionary<string, bool> DidKeep = new Dictionary<string, bool>();
			foreach (string Id in Ids)
			{
				if (!DidKeep.ContainsKey(Id))
				{
					DidKeep.Add(Id, true);
				}
			}

			foreach (long Revision in this.Revisions.ToArray())
			{
				List<string> RefsToTest = new List<string>();
				foreach (string Ref in this.Data[Revision])
				{
					RefsToTest.Add(Ref);
				}

				List<string> RefsInRevision = this.Data[Revision];

				foreach (string Ref in RefsToTest)
				{
					if (!DidKeep.ContainsKey(Ref))
					{
						RefsInRevision.Remove(Ref);
						this._Count--;

						if (RefsInRevision.Count == 0)
						{
							Data.Remove(Revision);
							Revisions.Remove(Revision);
						}
					}
				}
			}
		}
	}
}
