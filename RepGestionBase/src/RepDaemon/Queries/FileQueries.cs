namespace RepDaemon.Queries
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using JaldaNex;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;
	using RepClient.Utilitaires;

	/// <summary>
	/// FILE : échange de fichiers du poste avec le service (035 RepFileExchange), les fichiers
	/// étant ceux de TmpPath, nommés par leur seul nom (comme restore) :
	/// CREATE taille : fichier de réception neuf, réponse son nom ;
	/// STORE "nom" position md5 base64 : écrit le morceau à la position, s'il a l'empreinte dite ;
	/// FINALIZE "nom" "nom final" : le fichier reçu prend le nom final ; FINALIZEUNIQUE "nom" :
	/// il garde son nom unique, donné en réponse ;
	/// SIZE "nom" : taille ; RETRIEVE "nom" position taille : le morceau en base64 (vide à la fin) ;
	/// DELETE "nom" : supprime le fichier ;
	/// OPEN-DISTANT "nom" : le fichier doit être rapatrié du service superviseur ; aucun service
	/// supérieur ne se relie à celui-ci dans cette version : OK s'il est là ;
	/// HTTP "nom" : le fichier est offert en téléchargement HTTP sur le port du service
	/// (/downloads/id, RepDaemon.OnProcessHTMLRequest), réponse ses HttpDownloadArgs.
	/// Un fichier absent répond FileNotFound.
	/// </summary>
	public class FileQuery : RepQuery
	{
		public FileQuery() : base("FILE", true) { }

		/// <summary>
		/// Téléchargements HTTP offerts, par identifiant.
		/// </summary>
		internal static readonly Dictionary<string, HttpDownloadArgs> Telechargements = new Dictionary<string, HttpDownloadArgs>();

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Args = Arguments(Query.Data);
			if (Args.Length < 2)
				return Answer(Query, RepProtocol.BadParams, "");
			string Fichier = Chemin(Session, Args[1]);
			switch (Args[0].ToUpper())
			{
				case "CREATE":
					Fichier = Session.Daemon.GetNewTmpFilename();
					File.Create(Fichier).Close();
					return Answer(Query, RepProtocol.OK, Path.GetFileName(Fichier));
				case "STORE":
					if (Args.Length < 5)
						return Answer(Query, RepProtocol.BadParams, "");
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					byte[] Donnees = Convert.FromBase64String(Args[4]);
					if (Md5Hash.HexaHash(Donnees) != Args[3])
						return Answer(Query, RepProtocol.BadFormat, "MD5");
					using (FileStream Flux = File.Open(Fichier, FileMode.Open, FileAccess.Write))
					{
						Flux.Seek(Convert.ToInt64(Args[2]), SeekOrigin.Begin);
						Flux.Write(Donnees, 0, Donnees.Length);
					}
					return Answer(Query, RepProtocol.OK, "");
				case "FINALIZE":
					if (Args.Length < 3)
						return Answer(Query, RepProtocol.BadParams, "");
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					string Final = Chemin(Session, Args[2]);
					File.Delete(Final);
					File.Move(Fichier, Final);
					return Answer(Query, RepProtocol.OK, "");
				case "FINALIZEUNIQUE":
				case "OPEN-DISTANT":
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					return Answer(Query, RepProtocol.OK, Path.GetFileName(Fichier));
				case "SIZE":
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					return Answer(Query, RepProtocol.OK, new FileInfo(Fichier).Length.ToString());
				case "RETRIEVE":
					if (Args.Length < 4)
						return Answer(Query, RepProtocol.BadParams, "");
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					using (FileStream Flux = File.Open(Fichier, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						Flux.Seek(Convert.ToInt64(Args[2]), SeekOrigin.Begin);
						byte[] Morceau = new byte[Convert.ToInt32(Args[3])];
						int Lus = 0, n;
						while (Lus < Morceau.Length && (n = Flux.Read(Morceau, Lus, Morceau.Length - Lus)) > 0)
							Lus += n;
						return Answer(Query, RepProtocol.OK, Convert.ToBase64String(Morceau, 0, Lus));
					}
				case "DELETE":
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					File.Delete(Fichier);
					return Answer(Query, RepProtocol.OK, "");
				case "HTTP":
					if (!File.Exists(Fichier))
						return Answer(Query, RepProtocol.FileNotFound, Args[1]);
					HttpDownloadArgs Telechargement = HttpDownloadArgs.CreateArgsForFile(Guid.NewGuid().ToString("N"), null, Fichier, false);
					lock (Telechargements)
						Telechargements[Telechargement.DownloadID] = Telechargement;
					return Answer(Query, RepProtocol.OK, Telechargement.ToString());
				default:
					return Answer(Query, RepProtocol.BadParams, "");
			}
		}

		/// <summary>
		/// Le fichier de TmpPath de ce nom (le chemin éventuel est ignoré).
		/// </summary>
		static string Chemin(RepSession Session, string Nom)
		{
			return Session.Daemon.Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + Path.DirectorySeparatorChar + Path.GetFileName(Nom);
		}

		/// <summary>
		/// Les mots de la commande, ceux entre guillemets pouvant contenir des espaces.
		/// </summary>
		static string[] Arguments(string Data)
		{
			List<string> Args = new List<string>();
			int i = 0;
			while (i < Data.Length)
			{
				if (Data[i] == ' ')
					i++;
				else if (Data[i] == '"')
				{
					int Fin = Data.IndexOf('"', i + 1);
					if (Fin < 0)
						Fin = Data.Length;
					Args.Add(Data.Substring(i + 1, Fin - i - 1));
					i = Fin + 1;
				}
				else
				{
					int Fin = Data.IndexOf(' ', i);
					if (Fin < 0)
						Fin = Data.Length;
					Args.Add(Data.Substring(i, Fin - i));
					i = Fin;
				}
			}
			return Args.ToArray();
		}
	}
}
