using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	/// <summary>
	/// Member record that owns a TCartes collection and sets Jointure to RIGHT when constructed.
	/// One factory reads an existing member by number; the other builds an unread member that holds
	/// one new card.
	/// </summary>
	public sealed class TMembre : AMembre
	{
		#region Variables
		internal TCartes _Cartes = new TCartes();
		#endregion

		#region Constructeur
		public TMembre() 
		{
			Jointure = "RIGHT";
		}

		#endregion

		#region Méthodes

		public TCartes Cartes { get { return _Cartes; } }

		public static TMembre CreateMembre(string No_Membre, SQLDirectReader Source)
		{
			TMembre membre = new TMembre();
			membre.Traitment = Source;
			// A null number becomes empty, and single quotes are doubled before the number goes
			// into the filter.
			membre.Read("membre.no_membre = '" + (No_Membre ?? "").Replace("'", "''") + "'");
			return membre;
		}

		public static TMembre CreateMembre()
		{
			TMembre membre = new TMembre();
			// No read happens here; the member exists only in memory, with the card from
			// TCarte.CreateCarte.
			membre._Cartes.Add(TCarte.CreateCarte());
			return membre;
		}
		#endregion
	}
}
