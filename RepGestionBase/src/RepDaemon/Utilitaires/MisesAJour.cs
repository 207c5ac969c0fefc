namespace RepDaemon.Utilitaires
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Net;
	using ICSharpCode.SharpZipLib.Zip;
	using RepClient;
	using RepClient.RepMessaging;
	using RepClients.Utilitaires;

	/// <summary>
	/// Mises à jour du service. La source (RepConfig.UpdateURL : une URL ou un répertoire) publie
	/// updates.xml (RensarenUpdatesDescriptions) et un paquet «Version».zip par mise à jour ;
	/// celles dont la version dépasse celle du service (ProductRevision de HELLO) sont
	/// téléchargées et décompressées dans ZonePath/updates/«Version», puis confiées à update.exe
	/// (UpdateParams), qui remplace les fichiers du programme et le relance.
	/// </summary>
	public static class MisesAJour
	{
		/// <summary>
		/// Version du service, celle que HELLO annonce.
		/// </summary>
		public static Version VersionService
		{
			get { return typeof(RepDaemon).Assembly.GetName().Version; }
		}

		/// <summary>
		/// Répertoire des mises à jour téléchargées, un sous-répertoire par version.
		/// </summary>
		public static string Repertoire(RepConfig Config)
		{
			return Path.Combine(Config.ZonePath, "updates");
		}

		static Uri _Source(RepConfig Config)
		{
			Uri Source;
			if (!Uri.TryCreate(Config.UpdateURL.Trim(), UriKind.Absolute, out Source))
				Source = new Uri(Path.GetFullPath(Config.UpdateURL.Trim()));
			if (!Source.AbsoluteUri.EndsWith("/"))
				Source = new Uri(Source.AbsoluteUri + "/");
			return Source;
		}

		/// <summary>
		/// Les mises à jour publiées plus récentes que le service, de la plus ancienne à la plus
		/// récente.
		/// </summary>
		public static RensarenUpdatesDescriptions Rechercher(RepConfig Config)
		{
			string Xml;
			using (WebClient Client = new WebClient())
				Xml = Client.DownloadString(new Uri(_Source(Config), "updates.xml"));
			List<RensarenUpdateDescription> Nouvelles = new List<RensarenUpdateDescription>();
			foreach (RensarenUpdateDescription Update in RensarenUpdatesDescriptions.LoadFromXMLWithError(Xml).Updates)
				if (new Version(Update.Version) > VersionService)
					Nouvelles.Add(Update);
			Nouvelles.Sort(delegate(RensarenUpdateDescription A, RensarenUpdateDescription B) { return new Version(A.Version).CompareTo(new Version(B.Version)); });
			return new RensarenUpdatesDescriptions(Nouvelles.ToArray());
		}

		/// <summary>
		/// Télécharge les mises à jour plus récentes que le service et les décompresse dans
		/// Repertoire/«Version».
		/// </summary>
		public static RensarenUpdatesDescriptions Telecharger(RepConfig Config)
		{
			RensarenUpdatesDescriptions Nouvelles = Rechercher(Config);
			string Dossier = Repertoire(Config);
			Directory.CreateDirectory(Dossier);
			using (WebClient Client = new WebClient())
				foreach (RensarenUpdateDescription Update in Nouvelles.Updates)
				{
					string Paquet = Path.Combine(Dossier, Update.Version + ".zip");
					string Cible = Path.Combine(Dossier, Update.Version);
					Client.DownloadFile(new Uri(_Source(Config), Update.Version + ".zip"), Paquet);
					if (Directory.Exists(Cible))
						Directory.Delete(Cible, true);
					new FastZip().ExtractZip(Paquet, Cible, null);
					File.Delete(Paquet);
				}
			return Nouvelles;
		}

		/// <summary>
		/// Lance update.exe (dans le répertoire du programme) sur les mises à jour téléchargées,
		/// dans l'ordre des versions ; update.exe attend l'arrêt du service, remplace les fichiers
		/// et relance le programme. Null quand rien n'a été téléchargé.
		/// </summary>
		public static UpdateParams Installer(RepConfig Config, string ConfFile)
		{
			List<string> Paquets = new List<string>();
			if (Directory.Exists(Repertoire(Config)))
				Paquets.AddRange(Directory.GetDirectories(Repertoire(Config)));
			if (Paquets.Count == 0)
				return null;
			Paquets.Sort(delegate(string A, string B) { return new Version(Path.GetFileName(A)).CompareTo(new Version(Path.GetFileName(B))); });

			UpdateParams Params = new UpdateParams();
			Params.ExeMode = RepDaemon._ExecutingMethod;
			Params.ExeFullFile = RepDaemon._ExeFullFile;
			Params.WorkingDir = Path.GetDirectoryName(RepDaemon._ExeFullFile) + Path.DirectorySeparatorChar;
			Params.ConfFile = ConfFile;
			Params.Patches.AddRange(Paquets);

			string Updater = Params.WorkingDir + "update.exe";
			string Args = "argfile \"" + Params.SaveIntoArgsFile() + "\"";
			ProcessStartInfo Info = Environment.OSVersion.Platform == PlatformID.Unix
				? new ProcessStartInfo("mono", "\"" + Updater + "\" " + Args) : new ProcessStartInfo(Updater, Args);
			Info.UseShellExecute = false;
			Process.Start(Info).Dispose();
			return Params;
		}
	}
}
