using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace EditionsSpec.Cron
{
	public class ExportCronArgs
		: SerializableXml<ExportCronArgs>
	{
		public bool Compression = false;
		public bool OptionEOF = false;       //Option EOF : fin de fichier pour JPC

		public ExportEncodage Encodage;

		public NetworkLayer.Utilitaires.VNWURL FTP_URL = new NetworkLayer.Utilitaires.VNWURL(); //Etablissement des arguments FTP
		public string EmailAddress = string.Empty;
		public string EmailSubject = string.Empty;

		/// <summary>
		/// Placeholders such as {y}, {m}, {d}, {h}, {i} are replaced by FileName at export time.
		/// </summary>
		public string Name = "export-{y}-{m}-{d}-{h}-{i}.csv"; //Mise a jour du Nom du fichier avec date et heure
		public string Filters = String.Empty; //Construction du filtrage par Regions
		public string Separateur = ";";
		public ExportTypeEncapsulationChamps TypeEncapsulation = ExportTypeEncapsulationChamps.Always;
		public Char Encapsulateur = '"';
		public bool UseDate = false;
		public DateTime Date = DateTime.MinValue;

		public List<BlockRequet> ListRequet = new List<BlockRequet>();

		public string b64SqlQueryUnion = string.Empty;

		public ExportCronArgs()
		{
		}

		public class BlockRequet
		{
			public Ensemble Ensemble;
			public string b64SqlQueryFields  = ""; //Construction du SQL pr selection Champs
			public string b64SqlQueryJoin    = ""; //Construction du SQL pour tables principales
			public string b64SqlQueryWhere   = ""; //Construction du SQL pour Where (filtrage))
			public string b64SqlQueryNext    = ""; //Construction du SQL pour tables internes

			public BlockRequet()
			{ }
		}

		/// <summary>
		/// Retourne le nom de fichier à générer pour l'export suivant les critères passés en entrée
		/// </summary>
		/// <param name="Code_magasin">code magasin</param>
		public string FileName(int Code_magasin)
		{
			//Formattage du nom de fichier
			DateTime B = DateTime.Now;
			// Longer tokens must not start with a shorter one replaced earlier: "{y}" does not
			// match "{y2}" and "{j}" does not match "{ja}" because the closing brace differs.
			// Example at 14:05 on 3 March: the default name gives "export-<year>-03-03-14-05.csv".
			return this.Name.Replace("{y}", B.Year.ToString()).Replace("{y2}", B.Year.ToString().Substring(2))
							.Replace("{m}", string.Format("{0:00}", B.Month)).Replace("{d}", string.Format("{0:00}", B.Day))    //Construction date
							.Replace("{j}", string.Format("{0}", B.DayOfWeek.ToString())).Replace("{ja}", string.Format("{0:000}", B.DayOfYear))
							.Replace("{h}", string.Format("{0:00}", B.Hour)).Replace("{i}", string.Format("{0:00}", B.Minute)).Replace("{s}", string.Format("{0:00}", B.Second))
							.Replace("{mag:1}", string.Format("{0:0}", Code_magasin))
							.Replace("{mag:2}", string.Format("{0:00}", Code_magasin))
							.Replace("{mag:3}", string.Format("{0:000}", Code_magasin))
							.Replace("{mag:4}", string.Format("{0:0000}", Code_magasin))
							.Replace("{mag:5}", string.Format("{0:00000}", Code_magasin));
		}

	}
}
