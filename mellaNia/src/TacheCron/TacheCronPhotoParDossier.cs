/*
 * Runs a scheduled photo import. Files whose names match configured wildcard masks are fetched
 * into a per-licence working folder, either from an FTP server or from a local folder, and any zip
 * archives among them are extracted there. Each file name is then parsed with a naming pattern
 * that yields a model code and up to four level labels. Files with equal values form a group, each
 * group is looked up in the critmod table, and for every matching row _CalculPhoto resizes the
 * images, compares them with the stored sequence and writes a new sequence through replication
 * when they differ. Source files can then be deleted. Messages collect in a LogWriter, which
 * _WriteLog persists and which is attached to the job output as HTML.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using LoadResources;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using GestionBase.ClassWrite;
using JaldaNex;

using NetworkLayer.Utilitaires;
using IMessage = RepGestionBase.Utilitaire.IMessage;

namespace mellaNia.TacheCron
{
	/// <summary>
	/// Settings come from _Configuration: URL picks FTP or folder, NameFiles holds the fetch masks,
	/// FormeNom the naming pattern, and DeleteServeur and Modifier switch deletion and overwriting.
	/// </summary>
	public class TacheCronPhotoParDossier : CronTacheWithArgs<CronArgsPhotoParDossier> 
	{
		/// <summary>
		/// Empty until the first _WriteLog call stores the new log record number; later calls
		/// update that record instead of creating one.
		/// </summary>
		private string _No_LogApplicatif = "";
		/// <summary>
		/// Its NiveauErreur decides at the end of Run whether the job reports an error.
		/// </summary>
		private LogWriter _LogWriter;
		/// <summary>
		/// Stored by Run so the helper methods can reach them, so those helpers are only usable
		/// once Run has set these fields.
		/// </summary>
		private IDbConnection _SqlConnection;
		private RepEnvironment _RepEnvironment;

		/// <summary>
		/// Exceptions are caught and logged rather than rethrown, so failure reaches the scheduler
		/// only through OutArgs.IsError and the attached log.
		/// </summary>
		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			_SqlConnection = SqlConnection;
			_RepEnvironment = Environment;
			OutArgs.IsError = false;

			// Created before the try so the catch and finally blocks can always write to it.
			_LogWriter = new LogWriter(LoadResources.LoadPack.StringFormat("Importation automatique des photos"), TypeLogApplicatif.Importation);

			try
			{
				// Used as a set of fetched file names, with unused values. Overlapping masks fetch
				// a file only once, and the same names later drive unzipping and source deletion.
				Dictionary<string, string> List_File = new Dictionary<string, string>();

				// Named after the licence, so each licence gets its own working folder under the
				// current directory.
				string chemindetravail = System.Environment.CurrentDirectory + Path.DirectorySeparatorChar + "TempImport-" + Environment.Daemon.Licence.Name;
				DirectoryInfo DirectoryInfo_TempImport = null;
				// An existing folder is emptied rather than reused as is, so files left from an
				// earlier run are not imported again.
				if (Directory.Exists(chemindetravail))
				{
                    DirectoryInfo_TempImport = new DirectoryInfo(chemindetravail);
					_Message(LoadResources.LoadPack.StringFormat("Suppression des fichiers temporaires dans le dossier {0}", chemindetravail));
					_DeleteDossier(chemindetravail);
				}
				else
				{
                    DirectoryInfo_TempImport = Directory.CreateDirectory(chemindetravail);
					_Message(LoadResources.LoadPack.StringFormat("Création du dossier {0}", chemindetravail));
				}

				#region FTP
				// An empty host selects the local-folder branch, where URL.Path is read as a
				// directory path.
				if (_Configuration.URL.Host != "")
				{
					FtpClient ftp = new FtpClient(Environment.Daemon.Config.Proxy);
					ftp.URL = _Configuration.URL;
					ftp.Login(CronTraitment);

					try
					{
						// NameFiles is a semicolon-separated list of wildcard masks.
						string[] nameregex = _Configuration.NameFiles.Split(';');
						string[] files = ftp.GetFileList(CronTraitment);

						foreach (string mask in nameregex)
						{
							// Turns a mask into an anchored regex: "?" matches one character and
							// "*" any run. For example, "img*.jpg" becomes "^img(.*).jpg$". Other
							// characters keep their regex meaning.
							string m = "^" + mask + "$";
							m = m.Replace("?", "(.)");
							m = m.Replace("*", "(.*)");
							Regex r = new Regex(m);

							foreach (string file in files)
							{
								if (r.IsMatch(file) && !List_File.ContainsKey(file))
								{
									List_File.Add(file, "");
									_Message(LoadResources.LoadPack.StringFormat("Téléchargement du fichier : {0}", file));
                                    ftp.Download(CronTraitment, file, chemindetravail + Path.DirectorySeparatorChar + file);
								}
							}
						}
					}
					finally
					{
						// Closing in finally releases the connection even when a download throws.
						ftp.Close();
					}
				}
				#endregion
				#region Répertoire
				else
				{
					// Turns slashes into the platform separator and drops a trailing one, so path
					// + separator + name forms a valid path. This changes _Configuration itself.
					_Configuration.URL.Path = _Configuration.URL.Path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
					string[] nameregex = _Configuration.NameFiles.Split(';');
					FileInfo[] files = new DirectoryInfo(_Configuration.URL.Path).GetFiles();

					foreach (string mask in nameregex)
					{
						string m = "^" + mask + "$";
						m = m.Replace("?", "(.)");
						m = m.Replace("*", "(.*)");
						Regex r = new Regex(m);

						foreach (FileInfo file in files)
						{
							if (r.IsMatch(file.Name) && !List_File.ContainsKey(file.Name))
							{
								List_File.Add(file.Name,"");
                                _Message(LoadResources.LoadPack.StringFormat("Copie du fichier : {0}", file));
								file.CopyTo(chemindetravail + Path.DirectorySeparatorChar + file.Name, true);
							}
						}
					}
				}
				#endregion

				foreach (string filename in List_File.Keys)
				{
					#region Zip
					// Matches ".ZIP" anywhere in the name, in any case, not only as the extension.
					if (filename.ToUpper().IndexOf(".ZIP") >= 0)
					{
                        FileInfo ZipFile = new FileInfo(chemindetravail + Path.DirectorySeparatorChar + filename);
						_Message(LoadResources.LoadPack.StringFormat("Extraction de {0}", filename));
						using (FileStream fs = new FileStream(chemindetravail + Path.DirectorySeparatorChar + filename, FileMode.Open))
						{
							using (ZipSecurizedArchiveReader Reader = new ZipSecurizedArchiveReader(fs))
							{
								Reader.SansDossier = true;
								Reader.Password = null;
								Reader.ExpandTo(chemindetravail);
							}
						}
						// The archive is removed after extraction so the folder scan below does
						// not try to parse it as a photo.
						ZipFile.Delete();
					}
					#endregion
				}

				#region Analyse modèle
				{
					string chain = "^"
                        + _Configuration.FormeNom.Replace('/', '\\')
						+ "$";

					// When the pattern contains "rensaren", the ? and * wildcards are not turned
					// into regex groups, so the rest of the pattern is used as a raw regular
					// expression.
					if ( !Regex.IsMatch(chain, @"rensaren", RegexOptions.IgnoreCase) )
					{
						// Wildcards are converted before the placeholders are inserted. The other
						// order would turn the "?" in "(?<" into "(.)" and break the named groups.
						chain = chain.Replace("?", "(.)");
						chain = chain.Replace("*", "(.*)");
					}
					
					// Each placeholder becomes a named group. The model needs at least one word
					// character or space, while levels may be empty. For example,
					// "<modele>_<niveau1>.jpg" becomes
					// "^(?<modelerensaren>[\w\s]+)_(?<niveau1rensaren>[\w\s]*).jpg$".
					chain = Regex.Replace(chain, "<modele>", @"(?<modelerensaren>[\w\s]+)", RegexOptions.IgnoreCase);
					chain = Regex.Replace(chain, "<modèle>", @"(?<modelerensaren>[\w\s]+)", RegexOptions.IgnoreCase);
					chain = Regex.Replace(chain, "<niveau1>", @"(?<niveau1rensaren>[\w\s]*)", RegexOptions.IgnoreCase);
					chain = Regex.Replace(chain, "<niveau2>", @"(?<niveau2rensaren>[\w\s]*)", RegexOptions.IgnoreCase);
					chain = Regex.Replace(chain, "<niveau3>", @"(?<niveau3rensaren>[\w\s]*)", RegexOptions.IgnoreCase);
					chain = Regex.Replace(chain, "<niveau4>", @"(?<niveau4rensaren>[\w\s]*)", RegexOptions.IgnoreCase);

					// Only the levels present in the pattern are later added as SQL filters.
					bool utiliseniveau1 = Regex.IsMatch(chain, "<niveau1rensaren>", RegexOptions.IgnoreCase);
					bool utiliseniveau2 = Regex.IsMatch(chain, "<niveau2rensaren>", RegexOptions.IgnoreCase);
					bool utiliseniveau3 = Regex.IsMatch(chain, "<niveau3rensaren>", RegexOptions.IgnoreCase);
					bool utiliseniveau4 = Regex.IsMatch(chain, "<niveau4rensaren>", RegexOptions.IgnoreCase);
					// The regex is case-sensitive but is matched against lowercased names, so
					// literal text in FormeNom only matches if it is lowercase.
					Regex reg = new Regex(chain);
				
					Dictionary<string, _DonnnePhoto> DonneesPhoto = new Dictionary<string, _DonnnePhoto>();

					// Scans the whole working folder, including files extracted from archives.
					// Subfolders are skipped.
					FileSystemInfo[] Files = DirectoryInfo_TempImport.GetFileSystemInfos();
					foreach (FileSystemInfo File in Files)
					{
						if ((File.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
							continue;

						if (reg.IsMatch(File.Name.ToLower()))
						{
							MatchCollection matchs = reg.Matches(File.Name.ToLower());
							foreach (Match match in matchs)
							{
								GroupCollection groups = match.Groups;

								// A group absent from the pattern yields an empty Value, so unused
								// levels become "".
								string Code_Modele = groups["modelerensaren"].Value.Trim();
								string Niveau1 = groups["niveau1rensaren"].Value.Trim();
								string Niveau2 = groups["niveau2rensaren"].Value.Trim();
								string Niveau3 = groups["niveau3rensaren"].Value.Trim();
								string Niveau4 = groups["niveau4rensaren"].Value.Trim();

								// Model "abc" with only niveau1 "red" gives "abc-red---". Every
								// file with the same values joins that group and becomes one photo
								// of its sequence.
								string key = string.Format("{0}-{1}-{2}-{3}-{4}", Code_Modele, Niveau1, Niveau2, Niveau3, Niveau4);

								if (!DonneesPhoto.ContainsKey(key))
								{
									_DonnnePhoto donneesphoto = new _DonnnePhoto();
									donneesphoto.Code_Modele = Code_Modele;
									donneesphoto.Niveau1 = Niveau1;
									donneesphoto.Niveau2 = Niveau2;
									donneesphoto.Niveau3 = Niveau3;
									donneesphoto.Niveau4 = Niveau4;
									DonneesPhoto.Add(key, donneesphoto);
								}

								filePhoto Photo = new filePhoto();
								Photo.FileName = File.FullName;
								DonneesPhoto[key].Files.Add(Photo);
							}
						}
						else
							_LogWriter.Add(LoadResources.LoadPack.StringFormat("Le fichier \"{0}\" ne correspond pas au bon format",File.Name), Typeligne.Warning);
					}

					foreach (_DonnnePhoto data in DonneesPhoto.Values)
					{
						List<_Critmod> Critmods = new List<_Critmod>();

						StringBuilder requete = new StringBuilder();
						requete.Append("SELECT c.no_critmod, c.no_sequencephoto ");
						requete.Append("FROM critmod AS c ");
						requete.Append("LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) ");
						requete.Append("LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) ");
						requete.Append("LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) ");
						requete.Append("LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) ");
						requete.Append("LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) ");
						// Single quotes are doubled so the value stays inside the SQL literal.
						requete.AppendFormat("WHERE m.code_modele = '{0}'", data.Code_Modele.Replace("'", "''"));
						if(utiliseniveau1)
							requete.AppendFormat("AND n1.libelle = '{0}' ", data.Niveau1.Replace("'", "''"));
						if(utiliseniveau2)
							requete.AppendFormat("AND n2.libelle = '{0}' ", data.Niveau2.Replace("'", "''"));
						if(utiliseniveau3)
							requete.AppendFormat("AND n3.libelle = '{0}' ", data.Niveau3.Replace("'", "''"));
						if(utiliseniveau4)
							requete.AppendFormat("AND n4.libelle = '{0}' ", data.Niveau4.Replace("'", "''"));

						SQLDirectReader reader = new SQLDirectReader(_SqlConnection, requete.ToString());
						// The handler runs inside Execute, so Critmods is filled before the count
						// check below. CancelCheck on each row lets a long read be cancelled.
						reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult) 
						{
							while (SqlDataResult.DataReader.Read())
							{
								Reader.CancelCheck();
								_Critmod critmod = new _Critmod();
								critmod.No_Critmod = SqlDataResult.DataReader.GetString(0);
								// A null sequence leaves No_SequencePhoto as "", which
								// _CalculPhoto treats as a model with no photo yet.
								if(!SqlDataResult.DataReader.IsDBNull(1))
									critmod.No_SequencePhoto = SqlDataResult.DataReader.GetString(1);
								Critmods.Add(critmod);
							}
						};
						reader.Execute(CronTraitment);

						if (Critmods.Count > 0)
						{
							foreach (_Critmod critmod in Critmods)
							{
								// Every matching critmod receives the same set of files.
								_CalculPhoto(CronTraitment,
											 data.Files,
											 critmod.No_Critmod,
											 critmod.No_SequencePhoto);
							}
						}
						else
						{
							// Files[0] exists because a group is only created together with its
							// first file.
							_LogWriter.Add(LoadResources.LoadPack.StringFormat("Aucun modèle trouvé pour la photo \"{0}\"",data.Files[0].FileName), Typeligne.Warning);
						}
					}
				}
				#endregion
				#region Supression
				if (_Configuration.DeleteServeur)
				{
					#region FTP
					if (_Configuration.URL.Host != "")
					{
						FtpClient ftp = new FtpClient(Environment.Daemon.Config.Proxy);
						ftp.URL = _Configuration.URL;
						ftp.Login(CronTraitment);

						try
						{
							// List_File still holds the original archive names, so archives are
							// deleted at the source, not their extracted contents.
							foreach (string Nom in List_File.Keys)
							{
								ftp.DeleteRemoteFile(CronTraitment, Nom);
							}
						}
						finally
						{
							ftp.Close();
						}
					}
					#endregion
					#region Répertoire
					else
					{
						_Configuration.URL.Path = _Configuration.URL.Path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
						foreach (string Nom in List_File.Keys)
						{
							File.Delete( _Configuration.URL.Path + Path.DirectorySeparatorChar + Nom);
						}
					}
					#endregion
				}
				#endregion
			}
			catch (Exception e)
			{
				// Logs the whole inner-exception chain as errors.
				_WriteException(e);
			}
			finally
			{
				// The log is persisted whether or not an exception occurred.
				_WriteLog(CronTraitment);
			}

			// Any level other than Information, including the warnings for unmatched files or
			// models, marks the run as failed.
			if (_LogWriter.NiveauErreur != Typeligne.Information)
				OutArgs.IsError = true;
			{
				FilterBalise fb = new FilterBalise(CronTraitment, SqlConnection, Environment.UserParams, Environment.UserRights, "");
				fb.HyperLiens = false;
				// Reads back the log record saved by _WriteLog, renders it as HTML with hyperlinks
				// off, and attaches it as UTF-16 bytes named Journal.html.
				LogWriter oLogWriter = LogWriter.Read(CronTraitment, SqlConnection, _No_LogApplicatif);
				OutArgs.Attachments.Add(IMessage.MetierMsgAttachement.CreateFromBytes(UnicodeEncoding.Unicode.GetBytes((fb.Changement(oLogWriter.GenerationHtml(Environment.UserParams, true)))), "Journal.html"));
			}
		}

		/// <summary>
		/// One group of files whose names parsed to the same model and level values.
		/// </summary>
		private class _DonnnePhoto
		{
			public string Code_Modele = "";
			public string Niveau1 = "";
			public string Niveau2 = "";
			public string Niveau3 = "";
			public string Niveau4 = "";
			public List<filePhoto> Files = new List<filePhoto>();
		}

		/// <summary>
		/// Md5 and PhotoBytes are filled by _CalculPhoto from the re-encoded image, not from the
		/// file on disk.
		/// </summary>
		private class filePhoto
		{
			public string FileName = "";
			public string Md5 = "";
			public byte[] PhotoBytes;
		}

		/// <summary>
		/// Orders by name length first, then by string comparison. "p2.jpg" sorts before "p10.jpg"
		/// because it is shorter, which keeps numeric suffixes in numeric order.
		/// </summary>
		private class comp : IComparer<filePhoto>
		{
			public int Compare(filePhoto x, filePhoto y)
			{
				if (x.FileName.Length == y.FileName.Length)
					return x.FileName.CompareTo(y.FileName);
				else if (x.FileName.Length > y.FileName.Length)
					return 1;
				else
					return -1;
			}
		}

		#region _CalculPhoto : Méthode de calcul et d'enregistrement de la photo dans la base.
		/// <summary>
		/// Re-encodes each file, sorts the set, and compares it position by position with the
		/// critmod's current sequence, then writes a new sequence when they differ. Each file must
		/// be loadable by Image.FromFile, or the exception ends the whole run.
		/// </summary>
		private void _CalculPhoto(ProgressTraitment Source, List<filePhoto> name_files, string No_CritMod, string No_SequencePhoto)
		{
			foreach (filePhoto file in name_files)
			{
				Image image = Image.FromFile(file.FileName);

				// The photo is reduced according to the user's DiaporamaInsertPhotoMaxSize
				// setting.
				Image imageReduite = IMessage.MetierMsgAttachement.RetailImg(image, Environment.UserParams.Comportement.DiaporamaInsertPhotoMaxSize);

				MemoryStream imagefinal = new MemoryStream();
				// Output is JPEG unless the source is GIF, PNG or icon, which keep their own
				// format.
				ImageFormat imgformat = ImageFormat.Jpeg;
				if (image.RawFormat.Guid == ImageFormat.Gif.Guid || image.RawFormat.Guid == ImageFormat.Png.Guid || image.RawFormat.Guid == ImageFormat.Icon.Guid)
					imgformat = image.RawFormat;
				imageReduite.Save(imagefinal, imgformat);
				// ToArray copies only the written data. Md5 and Size are taken from that array, so
				// the stored and the freshly computed values must come from the same call for the
				// comparison to match.
				file.PhotoBytes = imagefinal.ToArray();
				file.Md5 = Md5Hash.HexaHash(file.PhotoBytes);
				imageReduite.Dispose();
				image.Dispose();
			}

			// Sorting after hashing fixes the order that is compared with the stored sequence
			// index and then written.
			name_files.Sort(new comp());

			bool testmodification = false;

			StringBuilder requetephoto = new StringBuilder();
			requetephoto.Append("SELECT p.md5, p.size, lsp.index ");
			requetephoto.Append("FROM sequencephoto AS sp ");
			requetephoto.Append("LEFT JOIN listesequencephoto AS lsp ON(lsp.no_sequencephoto = sp.no_sequencephoto) ");
			requetephoto.Append("LEFT JOIN photo AS p ON(lsp.no_photo = p.no_photo) ");
			// Reads the current non-quarantined sequence of this critmod, ordered by index to line
			// up with the sorted files.
			requetephoto.AppendFormat("WHERE sp.no_sequencephoto IN(SELECT no_sequencephoto FROM critmod WHERE no_critmod = '{0}') AND  sp.quarantaine = 0 AND p.quarantaine = 0 ", No_CritMod.Replace("'", "''"));
			requetephoto.Append("ORDER BY lsp.index");

			SQLDirectReader reader = new SQLDirectReader(_SqlConnection, requetephoto.ToString());
			reader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult) 
			{
                int i = 0;
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string md5 = SqlDataResult.DataReader.GetString(0);
                    int size = SqlDataResult.DataReader.GetInt32(1);
                    int index = SqlDataResult.DataReader.GetInt32(2);
                    // More stored rows than new files means a photo was removed, which counts as a
                    // change.
                    if (i >= name_files.Count)
                    {
                        testmodification = true;
                        break;
                    }

                    // A hash or size difference at the same position marks the set as changed.
                    if (name_files[i].Md5 != md5 || name_files[i].PhotoBytes.Length != size)
                    {
                        testmodification = true;
                        break;
                    }

                    i++;
                }
                // A stored sequence shorter than the new file set, or no rows at all, also counts
                // as a change.
                if (i < name_files.Count)
                    testmodification = true;
			};
			reader.Execute(Source);

			// An unchanged set is not rewritten. A change is written to a critmod without a
			// sequence, so a model with no photo yet always gets one; any other change is written
			// only with the Modifier setting.
			if (testmodification && (No_SequencePhoto == "" || _Configuration.Modifier))
			{
				TSequencePhoto SequencePhoto = new TSequencePhoto();
				// The current sequence number is passed here. It is "" when the critmod has none.
				SequencePhoto.No_SequencePhotoQuarantaine = No_SequencePhoto;

				foreach (filePhoto Photo in name_files)
				{
					TListeSequencePhoto LpListeSequencePhoto = new TListeSequencePhoto();
					LpListeSequencePhoto.Photo.MD5 = Photo.Md5;
					// Size is the re-encoded byte length, the same measure the comparison above
					// reads back.
					LpListeSequencePhoto.Photo.Size = Photo.PhotoBytes.Length;
					LpListeSequencePhoto.Photo.Data = Convert.ToBase64String(Photo.PhotoBytes);
					SequencePhoto.ListeSequencePhotos.Add(LpListeSequencePhoto);
				}

				Instructions instructions = SequencePhoto.InstructionWrite();
				SequencePhoto.Instruction.Instructions.Add(new InstructionUpdate("critmod",
					new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("no_sequencephoto", "") },
					No_CritMod
				));
				_SendToReplicateur(Source,instructions);
			}
		}
		#endregion

		#region _DeleteDossier : méthode de suppression ( et d'arborescénce ) d'un dossier.
		/// <summary>
		/// Recursively empties the folder but keeps the folder itself. Subfolders are emptied
		/// before their own Delete, which fails on a non-empty directory.
		/// </summary>
		private void _DeleteDossier(string chemindetravail)
		{
			DirectoryInfo Dossier = new DirectoryInfo(chemindetravail);
			FileSystemInfo[] FileSystemInfos = Dossier.GetFileSystemInfos();
			foreach (FileSystemInfo FileSystemInfo in FileSystemInfos)
			{
				if ((FileSystemInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					_DeleteDossier(chemindetravail.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar + FileSystemInfo.Name);
				}
				FileSystemInfo.Delete();
			}
		}
		#endregion

		private void _Message(string Msg)
		{
				_LogWriter.Add(Msg, Typeligne.Information);
		}
		/// <summary>
		/// The first call inserts the log record and keeps its number. After that call the writer's
		/// lines are cleared. Later calls update the Flag field and insert lines against that
		/// number.
		/// </summary>
		private void _WriteLog(ProgressTraitment Source)
		{
			if (_No_LogApplicatif == "")
			{
				NoReturns No_Retour = _SendToReplicateur( Source, _LogWriter.InstructionsWrite());
				_LogWriter.LigneWriters.Clear(); // Vide les lignes.
				_No_LogApplicatif = No_Retour.ReturnNo_Interne("LogApplicatif");
			}
			else
			{
				Instructions Instructions = new Instructions();
				InstructionUpdate inst = new InstructionUpdate("LogApplicatif",
					new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("Flag", _LogWriter.Flag) },
					_No_LogApplicatif
					);
				Instructions.Add(inst);
				_LogWriter.InsertLigne(Instructions, _No_LogApplicatif);
				_SendToReplicateur(Source, Instructions);
			}
		}
	
		#region Envoi de message au réplicateur.
		/// <summary>
		/// Both overloads wrap their input in a single Operation and process it with the stored
		/// environment and connection. They return the numbers that processing assigns.
		/// </summary>
		private NoReturns _SendToReplicateur(ProgressTraitment Source, Instructions Instructions)
		{
			Operation Op = new Operation();
			Op.Instructions.Add(Instructions);
			NoReturns NoRetours = Op.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
			return NoRetours;
		}
		private NoReturns _SendToReplicateur(ProgressTraitment Source, Instruction Instruction)
		{
			Operation Op = new Operation();
			Op.Instructions.Add(Instruction);
			NoReturns NoRetours = Op.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
			return NoRetours;
		}
		#endregion

		#region _WriteException : Méthode de gestion des erreurs.
		/// <summary>
		/// Newlines become &lt;br/&gt; because the log is rendered as HTML.
		/// </summary>
		private void _WriteException(Exception e)
		{
			while (e != null)
			{
				_LogWriter.Add(e.Message.Replace("\n", "<br/>") + "<br/><br/><i>"
					+ (e.Source ?? "").Replace("\n", "<br/>")
					+ (e.StackTrace ?? "").Replace("\n", "<br/>")+"</i>"
					, Typeligne.Erreur);
				e = e.InnerException;
			}
		}
		#endregion

		/// <summary>
		/// One critmod row found for a photo group. An empty No_SequencePhoto means the model has
		/// no sequence yet.
		/// </summary>
		private class _Critmod
		{
			public string No_Critmod = "";
			public string No_SequencePhoto = "";
		}
	}
}
