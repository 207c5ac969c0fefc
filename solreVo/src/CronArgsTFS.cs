/*
 * Settings of the scheduled season-end task, stored and restored as XML through the
 * SerializableXml base. TacheTFS hands them to Clean and, when GeneralResyncAfterTraitment is set,
 * runs a general resync after the clean.
 */
using TemplateObjet;
using System.Collections.Generic;

namespace solreVo {
	/// <summary>
	/// Les arguments de la tache
	/// </summary>
	public class CronArgsTFS : SerializableXml<CronArgsTFS> {
		public bool TraitementArticle = false;
		public bool				TraitementTableArticle = false;
		public bool GeneralResyncAfterTraitment = false;
		public bool RelicatCde = false;
		public bool TraitementBon = false;
		public int MoisBon = 0;
		public bool TraitementCarteP = false;
		public int MoisCarteP = 0;
		public bool		TraitmentAchatCompte = false;
		public int MoisAchatCompte = 0;
		public bool TraiementClient = false;
		public bool Photo = false;
		public bool Barres = false;
		public int MoisBarres = 0;
		public bool Journaux = false;
		public int MoisJournaux = 0;
		public bool Historique = false;
		public List<string> ListeDesCollection = new List<string>();

		public string FiltreXMLClient = "";
		/// <summary>
		/// This is the only field whose default is not false, zero or empty.
		/// </summary>
		public int Annee = 10;
	}
}
