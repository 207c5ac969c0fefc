/*
 * Collection of TGroupe_Profils_Composition entries for one group number: Add(string) builds an
 * entry from the given number and the current No_Groupe_Profils, so that number must be set first;
 * Remove(string) drops only the first entry whose No_Profil matches.
 */
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite.Profils
{
	using RepGestionBase.Replication;

	public class TGroupeProfilsMembres : TClassWrites<TGroupe_Profils_Composition>, IUpdateClassWrite
	{
		private string _No_Groupe_Profils = "";

		public string No_Groupe_Profils
		{
			get
			{
				return _No_Groupe_Profils;
			}
			set
			{
				_No_Groupe_Profils = value;
			}
		}

		public void Add(string No_Interne)
		{
			Add(new TGroupe_Profils_Composition(No_Interne, _No_Groupe_Profils));
		}

		public void Remove(string No_Interne)
		{
			for (int i=0; i < Count; i++)
			{
				if (this[i].No_Profil == No_Interne)
				{
					Remove(this[i]);
					break;
				}
			}
		}
	}
}
