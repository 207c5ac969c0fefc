using System;
using System.Security.Cryptography;
using System.IO;
using LoadResources;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Arguments pour le téléchargement de fichiers via https.
	/// </summary>
	public class HttpDownloadArgs
	{
		/// <summary>
		/// Temps de création de l'instance.
		/// </summary>
		public DateTime StartTime;
		/// <summary>
		///  L'algorithme qui a servi à chiffrer le flux.
		/// </summary>
		public SymmetricAlgorithm CryptoAlg;
		/// <summary>
		/// Instance en cours d'utilisation ?
		/// </summary>
		public bool InUse;
		/// <summary>
		/// L'archive virtuelle soit être compressée en vol ?
		/// </summary>
		public bool OnTheFlyCompress;
		/// <summary>
		/// Le document à télécharger est constitué d'un ensemble de fichiers ?
		/// </summary>
		public bool IsFolder;
		/// <summary>
		/// Nom du fichier ou dossier à télécharger.
		/// </summary>
		public string FileToDownload;
		/// <summary>
		/// Ensemble fichiers traités (terme conservé pour raison de compatibilité)
		/// </summary>
		public string[] FolderFiles;

		/// <summary>
		/// Identifiant du téléchargement.
		/// </summary>
		public string DownloadID;
		/// <summary>
		/// Le flux téléchargé doit-il être décompressé ?
		/// </summary>
		public bool HaveToUnCommpress;
		/// <summary>
		/// Le flux téléchargé doit-il être déchifré ?
		/// Initialisé à TRUE, sauf si aucun algorithme de chiffrement n'est fourni.
		/// </summary>
		public bool HaveToUnCrypt = true;
		/// <summary>
		/// Fichier de destination permettant de nommer future fichier lors du téléchargement.
		/// </summary>
		public string OutFilename;
		/// <summary>
		/// Taille attendue par le client pour le download.
		/// </summary>
		public long Size;
		/// <summary>
		/// Temps de vie du DwnArgs.
		/// </summary>
		public TimeSpan Age
		{
			get
			{
				// Measured from construction; FromString leaves StartTime at its default, so an
				// instance built that way reports a very large age.
				return DateTime.Now - this.StartTime;
			}
		}

		private HttpDownloadArgs(string ID, SymmetricAlgorithm CryptAlg, string FileToDownload, string OutFilename, bool HaveToUnCommpress, long Size) {
			DownloadID = ID;
			CryptoAlg = CryptAlg;
			// Without an algorithm there is nothing to decrypt, so the flag that defaults to true
			// is turned off.
			if (CryptAlg == null)
				HaveToUnCrypt = false;
			StartTime = DateTime.Now;
			this.FileToDownload = FileToDownload;
			this.OutFilename = OutFilename;
			this.HaveToUnCommpress = HaveToUnCommpress;
			this.Size = Size;
		}

		/// <summary>
		/// Pour les besoin interne de l'objet.
		/// </summary>
		internal HttpDownloadArgs() {
		}

		/// <summary>
		/// Créen nouveau paramète pour un téléchargement simple.
		/// </summary>
		/// <param name="ID"></param>
		/// <param name="CryptAlg"></param>
		/// <param name="FileToDownload"></param>
		/// <returns></returns>
		public static HttpDownloadArgs CreateArgsForFile(string ID, SymmetricAlgorithm CryptAlg, string FileToDownload, bool Commpress) {
			// The file must exist now: FileInfo.Length throws if it does not, and Size is taken at
			// creation time.
			FileInfo fin = new FileInfo(FileToDownload);
			return new HttpDownloadArgs(ID, CryptAlg, FileToDownload, "", Commpress, fin.Length) {
				IsFolder = false,
			};
		}

		/// <summary>
		/// Crée nouvelle instance des paramètre de téléchargement d'un répertoire
		/// </summary>
		/// <param name="CryptAlg"></param>
		/// <param name="FileToDownload"></param>
		/// <param name="OutFilename"></param>
		/// <param name="Files"></param>
		/// <returns></returns>
		public static HttpDownloadArgs CreateArgsForFolder(string ID, SymmetricAlgorithm CryptAlg, string FileToDownload, string OutFilename, string[] Files) {
			// Size is the total of the listed files, and compression is never requested for a
			// folder.
			return new HttpDownloadArgs(ID, CryptAlg, FileToDownload, OutFilename, false, MultiFileStreamMaker.GetSizeForFiles(Files)) {
				IsFolder = true,
				OnTheFlyCompress = false,
				FolderFiles = Files
			};
		}

		/// <summary>
		/// Représente l'objet en chaine.
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			string Compress = "F";
			if (this.HaveToUnCommpress)
				Compress = "T";
			string decrypt = "F";
			if (this.HaveToUnCrypt)
				decrypt = "T";
			// Five fields separated by '|', for example "42|T|out.bin|1024|F". Only these five
			// travel; FileToDownload, CryptoAlg and FolderFiles are not included, and a '|' in the
			// id or file name would break parsing.
			return DownloadID + "|" + Compress + "|" + this.OutFilename + "|" + this.Size + "|" + decrypt;
		}

		/// <summary>
		/// Crée une instance d'HttpDownLoadArgs à partir d'une chine écrite avec ToString()
		/// </summary>
		/// <param name="Args"></param>
		/// <returns></returns>
		public static HttpDownloadArgs FromString(string Args) {
			HttpDownloadArgs DlArgs = new HttpDownloadArgs();
			string[] Parse = Args.Split(new char[] { '|' });
			// Any count other than five is rejected; a '|' inside a field changes the count.
			if (Parse.Length == 5) {
				DlArgs.DownloadID = Parse[0];
				if (Parse[1] == "T")
					DlArgs.HaveToUnCommpress = true;
				else
					DlArgs.HaveToUnCommpress = false;
				DlArgs.OutFilename = Parse[2];
				// Throws if the size field is not a valid long.
				DlArgs.Size = long.Parse(Parse[3]);
				// Any value other than exactly "T" counts as false.
				if (Parse[4] == "T")
					DlArgs.HaveToUnCrypt = true;
				else
					DlArgs.HaveToUnCrypt = false;
			} else
				throw new ArgumentException(LoadPack.Translate("Nombre de paramètres incorect !"));
			return DlArgs;
		}
	}
}
