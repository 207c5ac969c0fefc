using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using LoadResources;
using logger;
using NetworkLayer.Utilitaires;
using RepClients.Utilitaires;
using TemplateObjet;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Mise à jour du poste client (050 formRensaren, événement UpdateNeeded de RepStream quand la
	/// révision du service diffère de celle du poste) : Download rapatrie par la liaison de
	/// réplication (RepFileExchange) l'archive zip des fichiers du poste de la révision du service
	/// ("updates/révision" côté service) et la décompresse dans ./update-tmp/révision ;
	/// UpdateFrontEnd confie ce répertoire à update.exe (012), qui attend la fermeture du poste,
	/// remplace ses fichiers et le relance connecté à RepURL. AddDirectorySecurity donne un droit
	/// sur un répertoire (./Cache, ./Local, ./update-tmp au démarrage du poste).
	/// </summary>
	public class InstallUpdates
	{
		readonly VLogger _Logs;
		readonly RepStream _Replicateur;
		readonly VNWURL _Proxy;

		public InstallUpdates(VLogger Logs, ProgressTraitment Traitment, RepStream Replicateur, VNWURL Proxy)
		{
			_Logs = Logs;
			_Replicateur = Replicateur;
			_Proxy = Proxy;
		}

		/// <summary>
		/// Rapatrie et décompresse les fichiers du poste de la révision du service ; rend leurs
		/// chemins.
		/// </summary>
		public string[] Download(ProgressTraitment Traitment)
		{
			string Revision = _Replicateur.CurrentService.ProductRevision;
			string Dir = Path.Combine("update-tmp", Revision);
			if (Directory.Exists(Dir))
				Directory.Delete(Dir, true);
			Directory.CreateDirectory(Dir);
			string Archive = Path.Combine("update-tmp", Revision + ".zip");

			RepFileExchange Exchange = new RepFileExchange(_Logs, _Replicateur, _Proxy);
			Exchange.Download(Traitment, "updates/" + Revision, Archive, false);
			new ICSharpCode.SharpZipLib.Zip.FastZip().ExtractZip(Archive, Dir, null);
			File.Delete(Archive);
			return Directory.GetFiles(Dir, "*", SearchOption.AllDirectories);
		}

		/// <summary>
		/// Lance update.exe sur le répertoire des fichiers téléchargés ; vrai quand il est lancé (le
		/// poste doit alors se fermer pour qu'il remplace ses fichiers).
		/// </summary>
		public bool UpdateFrontEnd(string[] NewFiles, VNWURL RepURL)
		{
			if (NewFiles == null || NewFiles.Length == 0)
				return false;
			string Exe = Process.GetCurrentProcess().MainModule.FileName;
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Exe = System.Reflection.Assembly.GetEntryAssembly().Location;

			UpdateParams Params = new UpdateParams();
			Params.ExeMode = UpdateParams.ExecutingMethod.FrontEnd;
			Params.ExeFullFile = Exe;
			Params.WorkingDir = Path.GetDirectoryName(Exe) + Path.DirectorySeparatorChar;
			Params.Host = RepURL.Host;
			Params.Port = RepURL.Port;
			Params.User = RepURL.User;
			Params.Password = RepURL.Password;
			Params.Patches.Add(Path.GetFullPath(Path.Combine("update-tmp", _Replicateur.CurrentService.ProductRevision)) + Path.DirectorySeparatorChar);

			string Updater = Params.WorkingDir + "update.exe";
			string Args = "argfile \"" + Params.SaveIntoArgsFile() + "\"";
			ProcessStartInfo Info = Environment.OSVersion.Platform == PlatformID.Unix
				? new ProcessStartInfo("mono", "\"" + Updater + "\" " + Args) : new ProcessStartInfo(Updater, Args);
			Info.UseShellExecute = false;
			Process.Start(Info).Dispose();
			_Logs.AddNotice(LoadPack.StringFormat("Mise à jour du poste vers la révision {0} confiée à {1}", _Replicateur.CurrentService.ProductRevision, Updater));
			return true;
		}

		/// <summary>
		/// Donne un droit au compte ou groupe User sur le répertoire Directory (et ce qu'il
		/// contient). Un nom inconnu du système lève IdentityNotMappedException. Les systèmes sans
		/// listes de contrôle d'accès Windows (Unix) n'en ont pas à donner : les droits du
		/// répertoire restent ceux du système.
		/// </summary>
		public static void AddDirectorySecurity(string Directory, string User, FileSystemRights Rights, AccessControlType ControlType)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				return;
			DirectorySecurity Security = System.IO.Directory.GetAccessControl(Directory);
			Security.AddAccessRule(new FileSystemAccessRule(new NTAccount(User), Rights, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, ControlType));
			System.IO.Directory.SetAccessControl(Directory, Security);
		}
	}
}
