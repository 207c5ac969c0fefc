using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using LoadResources;

namespace SolveRio
{
	/// <summary>
	/// Délai dépassé avec le portable : la liaison RAPI (ActiveSync) ne répond pas.
	/// </summary>
	public class ExceptionTime : Exception
	{
		public ExceptionTime(string Message) : base(Message) { }
	}

	/// <summary>
	/// Les fichiers du portable (Windows CE, par rapi.dll) : les entêtes des fichiers .SPE de son
	/// dossier, lus par toEntete après copie dans le répertoire de travail, leurs données .SPD, les
	/// fichiers d'aide à la saisie envoyés au portable.
	/// </summary>
	public class WMFiles : List<toEntete>
	{
		/// <summary>
		/// Dossier des fichiers sur le portable, écrit avec le séparateur du poste : toEntete et la
		/// fenêtre en prennent le nom du fichier par Path.GetFileName.
		/// </summary>
		public static readonly string DossierPortable = Path.DirectorySeparatorChar + "My Documents" + Path.DirectorySeparatorChar;

		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint CREATE_ALWAYS = 2;
		private const uint OPEN_EXISTING = 3;
		private const uint FILE_ATTRIBUTE_NORMAL = 0x80;
		private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4)]
		private struct CE_FIND_DATA
		{
			public uint dwFileAttributes;
			public long ftCreationTime;
			public long ftLastAccessTime;
			public long ftLastWriteTime;
			public uint nFileSizeHigh;
			public uint nFileSizeLow;
			public uint dwOID;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string cFileName;
		}

		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern int CeRapiInit();
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern int CeRapiUninit();
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CeFindFirstFile(string lpFileName, ref CE_FIND_DATA lpFindFileData);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeFindNextFile(IntPtr hFindFile, ref CE_FIND_DATA lpFindFileData);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeFindClose(IntPtr hFindFile);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr CeCreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeReadFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, IntPtr lpOverlapped);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeWriteFile(IntPtr hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, IntPtr lpOverlapped);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeCloseHandle(IntPtr hObject);
		[DllImport("rapi.dll", CharSet = CharSet.Unicode)]
		private static extern bool CeDeleteFile(string lpFileName);

		private bool _RapiPresent = false;

		/// <summary>Traitement en cours (donné par la fenêtre avant la connexion)</summary>
		public object Tag;

		/// <summary>
		/// Vérifie que la liaison RAPI est installée (RAPItesteur) ; sinon le dit à l'utilisateur.
		/// </summary>
		public void CheckConnection(Form Owner)
		{
			try
			{
				new RAPItesteur();
				_RapiPresent = true;
			}
			catch (Exception)
			{
				_RapiPresent = false;
				MessageBox.Show(Owner, LoadPack.Translate("La liaison avec le portable (ActiveSync) n'est pas installée sur ce poste."), LoadPack.Translate("Portable"));
			}
		}

		public void Connect(DesignProgress.Traitment Source)
		{
			if (!_RapiPresent || CeRapiInit() != 0)
			{
				throw new ExceptionTime(LoadPack.Translate("Le portable ne répond pas, merci de vérifier qu'il est bien branché"));
			}
		}

		public void Disconnect()
		{
			if (_RapiPresent)
			{
				CeRapiUninit();
			}
		}

		/// <summary>
		/// Liste les fichiers .SPE (et .SPEX, en cours d'utilisation) du portable, les copie dans le
		/// répertoire de travail et en lit les entêtes.
		/// </summary>
		public void RetrieveHeaders()
		{
			this.Clear();
			List<string> Noms = new List<string>();
			CE_FIND_DATA Data = new CE_FIND_DATA();
			IntPtr Recherche = CeFindFirstFile(DossierPortable + "*.SPE*", ref Data);
			if (Recherche != INVALID_HANDLE_VALUE)
			{
				try
				{
					do
					{
						Noms.Add(Data.cFileName);
					}
					while (CeFindNextFile(Recherche, ref Data));
				}
				finally
				{
					CeFindClose(Recherche);
				}
			}
			foreach (string Nom in Noms)
			{
				CopyFromDevice(DossierPortable + Nom, Nom);
				this.Add(new toEntete(DossierPortable + Nom));
			}
		}

		/// <summary>Envoie un fichier local sur le portable, dans son dossier</summary>
		public void SendToDevice(string LocalFilename, string RemoteFilename)
		{
			byte[] Contenu = File.ReadAllBytes(LocalFilename);
			IntPtr Fichier = CeCreateFile(DossierPortable + RemoteFilename, GENERIC_WRITE, 0, IntPtr.Zero, CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
			if (Fichier == INVALID_HANDLE_VALUE)
			{
				throw new Exception(LoadPack.StringFormat("Impossible d'écrire le fichier «{0}» sur le portable", RemoteFilename));
			}
			try
			{
				int Ecrits = 0;
				CeWriteFile(Fichier, Contenu, Contenu.Length, ref Ecrits, IntPtr.Zero);
			}
			finally
			{
				CeCloseHandle(Fichier);
			}
		}

		/// <summary>
		/// Copie les données (.SPD) du fichier dans le répertoire de travail et les rend ligne par
		/// ligne, chaque ligne découpée aux ';' (code, puis quantité ou prix). AvecQuantite : une
		/// ligne sans quantité (un code lu une fois) compte pour 1.
		/// </summary>
		public ArrayList RetrieveFile(toEntete Fichier, bool AvecQuantite)
		{
			string Distant = Fichier.Filename.Replace(".SPE", ".SPD");
			string Local = Path.GetFileName(Distant);
			CopyFromDevice(Distant, Local);
			ArrayList Lignes = new ArrayList();
			foreach (string Ligne in File.ReadAllLines(Local))
			{
				if (Ligne.Trim() == "")
					continue;
				string[] Champs = Ligne.Trim().Split(';');
				if (AvecQuantite && Champs.Length == 1)
				{
					Champs = new string[] { Champs[0], "1" };
				}
				Lignes.Add(Champs);
			}
			return Lignes;
		}

		/// <summary>Supprime du portable l'entête et les données du fichier</summary>
		public void DeleteFiles(toEntete Fichier)
		{
			CeDeleteFile(Fichier.Filename);
			CeDeleteFile(Fichier.Filename.Replace(".SPE", ".SPD"));
		}

		private void CopyFromDevice(string RemoteFilename, string LocalFilename)
		{
			IntPtr Fichier = CeCreateFile(RemoteFilename, GENERIC_READ, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
			if (Fichier == INVALID_HANDLE_VALUE)
			{
				throw new Exception(LoadPack.StringFormat("Impossible de lire le fichier «{0}» du portable", RemoteFilename));
			}
			try
			{
				using (FileStream Sortie = File.Create(LocalFilename))
				{
					byte[] Tampon = new byte[4096];
					int Lus = 0;
					while (CeReadFile(Fichier, Tampon, Tampon.Length, ref Lus, IntPtr.Zero) && Lus > 0)
					{
						Sortie.Write(Tampon, 0, Lus);
					}
				}
			}
			finally
			{
				CeCloseHandle(Fichier);
			}
		}
	}
}
