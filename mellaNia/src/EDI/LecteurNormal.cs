/*
 * Reads a text import file line by line after skipping a configured number of leading lines. Each
 * remaining line longer than ten characters goes to the field extractor, with NUL characters
 * removed, and then unchanged to _TraitmentEntete. When header merging is on, a line that starts
 * with the configured header text (compared case-insensitively) is stored as the current header
 * instead of being processed. That header is then appended, joined by the configured separator, to
 * every following data line.
 */
using System;
using System.IO;

using mellaNia.Common;
using TemplateObjet;

namespace mellaNia.EDI
{
	public class LecteurNormal : LecteurFile
	{
		public LecteurNormal(string NameFile, InfoImportation InfoImportation, TraitmentEntete TraitmentEntete, Utilitaire.IExtracteur IExtracteur, TImp TypeImport)
			: base(NameFile, InfoImportation, TraitmentEntete, IExtracteur, TypeImport) { }

		protected override void Traitement(ProgressTraitment Source)
		{
			StreamReader Lecteur = null;
			try
			{
				// The finally block closes the reader even when extraction or header handling
				// throws.
				Lecteur = new StreamReader(_NameFile, _Encoding());
				int nbligneEntete = Convert.ToInt32(_InfoImportation[OptionImportion.SautLigne].Donnee);
				for (int i = 0; i < nbligneEntete ; i++)
				{
					if (!Lecteur.EndOfStream)
						Lecteur.ReadLine();
				}
				while (!Lecteur.EndOfStream)
				{
					string Ligne = Lecteur.ReadLine();
					// Until a header line has been seen, _ligneEntete is empty, so a data line
					// only gains a trailing separator.
					if (_InfoImportation.ContainsKey(OptionImportion.FusionEntete) && _InfoImportation[OptionImportion.FusionEntete].TBool == TBool.True)
					{
						string filter = _InfoImportation[OptionImportion.Entete].String.Trim().ToLower();
							if (filter.Length>0 && Ligne.Length >= filter.Length)
							{
								if (Ligne.Substring(0, filter.Length).ToLower() == filter) 
								{
									_ligneEntete = Ligne;
									continue; // on passe a la ligne suivante
								}
								else
								{
									switch ((TSeparateur)_InfoImportation[OptionImportion.Separateur].Donnee)
									{
										case TSeparateur.Virgule: Ligne += "," + _ligneEntete; break;
										case TSeparateur.PointVirgule: Ligne += ";" + _ligneEntete; break;
										case TSeparateur.Espace: Ligne += " " + _ligneEntete; break;
										case TSeparateur.Tabulation: Ligne += "\t" + _ligneEntete; break;
										case TSeparateur.Tube: Ligne += "|" + _ligneEntete; break;
										case TSeparateur.Aucun: Ligne += _ligneEntete; break;
									}
								}
						}
					}
					// The extractor gets the NUL-filtered line, while _TraitmentEntete gets the
					// line as read.
					if (Ligne.Length > 10)
					{
						_ExtactionChamps(FiltreZero(Ligne));
						_TraitmentEntete(Source, Ligne);
					}
				}
			}
			finally
			{
				if (Lecteur != null)
					Lecteur.Close();
			}
		}

			/// <summary>
			/// retire caracteres non valides unicode
			/// </summary>
			string FiltreZero(string donnee)
			{
				string ret = "";
				foreach (char ca in donnee)
				{
					if (ca != 0)
						ret += ca; 
				}
				return ret;
			}

		/// <summary>
		/// The last header line seen; it is never reset, so it stays on the instance between calls
		/// to Traitement.
		/// </summary>
		private string _ligneEntete = "";
	}
}
