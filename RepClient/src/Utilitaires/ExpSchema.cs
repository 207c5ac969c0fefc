using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using logger;
using JaldaNex;
using LoadResources;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Configuration d'un replicateur
	/// </summary>
	public class ExpSchemaRep
	{
		/// <summary>
		/// Port du replicateur (-1 : retrait)
		/// </summary>
		public int Port = 0;
		/// <summary>
		/// Code du magasin
		/// </summary>
		public int CodeMagasin = 0;
		/// <summary>
		/// Port du replicateur parent
		/// </summary>
		public int ParentServicePort = 0;
		/// <summary>
		/// Indique si les flux nécessite une propagation
		/// </summary>
		public bool Propagate = false;
		/// <summary>
		/// Gestion des jetons du replicateur
		/// </summary>
		public string Jetons
		{
			// Serialized form of NbJetons, for example two entries become "Kind1=3,Kind2=5";
			// NbJetons itself is XmlIgnore, so this string is what is written to XML.
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<TokenKind, int> kvp in NbJetons)
				{
					if (sb.Length != 0)
						sb.Append(',');
					sb.Append(kvp.Key.ToString());
					sb.Append('=');
					sb.Append(kvp.Value.ToString());
				}
				return sb.ToString();
			}
			set
			{
				// Each name=number pair is matched separately, so separators and spaces between
				// pairs do not matter.
				Regex r = new Regex(@"([a-zA-Z0-9]+)\=([0-9]+)");
				MatchCollection mc = r.Matches(value);
				foreach (Match m in mc)
				{
					if (m.Groups.Count >= 3)
					{
						try
						{
							// Dictionary.Add throws on a repeated token kind as well as on an
							// unknown name, so a duplicate entry is also logged as an unknown type
							// and skipped.
							NbJetons.Add((TokenKind)Enum.Parse(typeof(TokenKind), m.Groups[1].Value),
								Convert.ToInt32(m.Groups[2].Value));
						}
						catch
						{
							RensarenLogs.logs.AddWarning(LoadPack.StringFormat("Impossible d'importer {0} jetons du type «{1}» : type de jeton inconnu !", m.Groups[2].Value, m.Groups[1].Value));
						}
					}
				}
			}
		}
		/// <summary>
		/// Liste des CronTabs de l'export
		/// </summary>
		[XmlIgnore()]
		public List<ExpSchemaCronTab> ListesCronTab = new List<ExpSchemaCronTab>();
		/// <summary>
		/// Liste des CronTab de l'export
		/// </summary>
		public ExpSchemaCronTab[] CronTabs
		{
			// The XML serializer only handles the array, so it mirrors the XmlIgnore list; the
			// getter returns a copy, so changes to that array do not reach the list.
			get { return ListesCronTab.ToArray(); }
			set
			{
				// A new list replaces the old one, so assigning the array drops previous entries;
				// AddRange throws if the array is null.
				ListesCronTab = new List<ExpSchemaCronTab>();
				ListesCronTab.AddRange(value);
			}
		}
		/// <summary>
		/// No_Rep_Remote, pas utilisé
		/// </summary>
		public string No_Rep_Replicateur = "";
		public string No_Magasin = "";
		public string No_Replicateur_Maitre = "";
		public string URL = "";
		public string ParentServiceURL = "";
		public string PEMCertificate = "";
		public string RepConf = "";
		public string ExtraConf = "";
		public string No_Groupe_Magasins = "";
		/// <summary>
		/// Dictionnaire des jetons autorisés à la connexion
		/// </summary>
		[XmlIgnore()]
		public Dictionary<TokenKind, int> NbJetons = new Dictionary<TokenKind, int>();
	}

	/// <summary>
	/// Configuration d'un magasin
	/// </summary>
	public class ExpSchemaMagasin
	{
		public int Flag = 0;
		public string No_magasin = "";
		public string Code_Magasin = "";
		public string No_societe = "";
		public string No_pays = "";
		public string No_monnaies = "";
		public string No_double_monnaie = "";
		public string Nom = "";
		public string Adresse1 = "";
		public string Adresse2 = "";
		public string Adresse3 = "";
		public string Code_postal = "";
		public string Ville = "";
		public string Tel1 = "";
		public string Tel2 = "";
		public string Tel3 = "";
		public string Fax = "";
		public string Mail = "";
		public string Web = "";
		public string Code_depot = "";
		public string JourOuverture = "";
	}

	/// <summary>
	/// Configuration des profils
	/// </summary>
	public class ExpSchemaProfil
	{
		public int Flag = 0;
		public int Outsideallowed = 0;
		public string No_profil = "";
		public string No_sequencephoto = "";
		public string No_magasin = "";
		public string Utilisateur = "";
		public string Password = "";
		public string Type_prog = "";
		public string Sqlpoint = "";
		public string Rights = "";
		public string Startprog = "";
		public string Icon = "";
		public string Datafilters = "";
		public string Tel = "";
		public string Poste = "";
		public string Mail = "";
		public int Work = 1;
		public DateTime Workhourstart = DateTime.Now;
		public DateTime Workhourend = DateTime.Now;
		public string Workstrdays = "";
		public string Workstrmonths = "";
	}
}
