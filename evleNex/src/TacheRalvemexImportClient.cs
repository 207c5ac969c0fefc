/*
 * Runs as a scheduled task that imports client data. It gathers import files into a working folder
 * named after the licence, either by downloading them from an FTP server or by copying them from a
 * local directory. It then expands archives, lists the folder again and reads every file line by
 * line. Each semicolon-separated line starting with "1" loads or creates a client family and
 * merges its card codes, and each line starting with "2" loads or creates a voucher linked to a
 * member found by card code. Writes are queued in an Instructions batch and flushed through
 * Operation in groups, and country numbers are cached in _Pays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

using TemplateObjet;
using RepCommon;
using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Replication;
using RepGestionSQL;
using LoadResources;
using NetworkLayer.Utilitaires;

namespace evleNex
{
	public class TacheRalvemexImportClient : CronTacheWithArgs<CronArgsRalvemexImportClient>
	{
		/// <summary>
		/// Errors are reported through OutArgs instead of being thrown. IsError starts false and is
		/// also set true mid-run when a card code list matches several members, but the import goes
		/// on after that.
		/// </summary>
		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
		{
			OutArgs.IsError = false;

			try
			{
				Dictionary<string, string> DicFichierImport = new Dictionary<string, string>();
				// The folder name includes the licence name. An existing folder is emptied rather
				// than recreated, so Dir refers to the same folder on both branches.
				string CheminDeTravail = System.Environment.CurrentDirectory + "\\TempImport-" + Environment.Daemon.Licence.Name;
				DirectoryInfo Dir = null;
				if (System.IO.Directory.Exists(CheminDeTravail))
				{
					Dir = new DirectoryInfo(CheminDeTravail);
					DeleteDossier(CheminDeTravail);
				}
				else
					Dir = System.IO.Directory.CreateDirectory(CheminDeTravail);

				// A non-empty host selects the FTP branch; otherwise URL.Path is read as a local
				// directory.
				if (_Configuration.URL.Host != "")
				{//FTP Server
					FtpClient FTPClient = new FtpClient(Environment.Daemon.Config.Proxy);
					FTPClient.URL = _Configuration.URL;
					FTPClient.Login(CronTraitment);
					// Listing and downloads sit inside try so that Close runs even when one of
					// them fails.
					try
					{
						string[] FileForUpdate = FTPClient.GetFileList(CronTraitment);
						foreach (string File in FileForUpdate)
						{
							// DicFichierImport is used only as a set of names, and its values stay
							// empty. _ControleMapp lets through only names matching clients.csv.
							if (DicFichierImport.ContainsKey(File)) continue;
							if (!_ControleMapp(File)) continue;
							DicFichierImport.Add(File, "");
							FTPClient.Download(CronTraitment, File, CheminDeTravail + "\\" + File);
						}
					}
					finally
					{
						FTPClient.Close();
					}
				}
				else
				{//Local Path
					VNWURL NURL = _Configuration.URL;
					// Turns forward slashes into backslashes and removes trailing separators from
					// the configured path.
					NURL.Path = _Configuration.URL.Path.Replace('/', '\\').TrimEnd('\\');
					DirectoryInfo Rep = new System.IO.DirectoryInfo(_Configuration.URL.Path);
					FileInfo[] FilesInfo = Rep.GetFiles();
					foreach (FileInfo File in FilesInfo)
					{
						if (DicFichierImport.ContainsKey(File.Name)) continue;
						if (!_ControleMapp(File.Name)) continue;
						DicFichierImport.Add(File.Name, "");
						// The true argument overwrites a same-named file in the working folder.
						File.CopyTo(CheminDeTravail + "\\" + File.Name, true);
					}
				}

				foreach (string NomFichier in DicFichierImport.Keys)
				{
					// This is a case-insensitive substring test, so a name such as "a.zip.old"
					// also counts as an archive.
					if (NomFichier.ToUpper().IndexOf(".ZIP") < 0) continue;
					FileInfo NFile1 = new FileInfo(CheminDeTravail + "\\" + NomFichier);
					using (FileStream Fs = new FileStream(CheminDeTravail + "\\" + NomFichier, FileMode.Open))
					{
						ZipSecurizedArchiveReader ZArchive = new ZipSecurizedArchiveReader(Fs);
						// Entries are extracted without their folder structure, straight into the
						// working folder. The archive itself is deleted afterwards, so the file
						// list built below no longer contains it.
						ZArchive.SansDossier = true;
						ZArchive.Password = null;
						try
						{
							ZArchive.ExpandTo(CheminDeTravail);
						}
						finally
						{
							ZArchive.Close();
						}
					}
					NFile1.Delete();
				}

				// The list is rebuilt from what is actually in the folder, so extracted files are
				// included and subfolders are skipped.
				DicFichierImport.Clear();
				FileSystemInfo[] Files = Dir.GetFileSystemInfos();
				foreach (FileSystemInfo NFile in Files)
				{
					if ((NFile.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
					{
						DicFichierImport.Add(NFile.Name, "");
					}
				}
				#region Recup Info
				// Column descriptions are fetched once, before the loop. ALaBonneTaille uses their
				// Taille to cut each imported value to the column width.
				InfoTable ITable = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("membre");
				InfoTable ITableAdr = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("adresses");
				DescriptionChamp DC_Ident = ITable.Champs.ReturnObject("ident");
				DescriptionChamp DC_Nom = ITable.Champs.ReturnObject("nom");
				DescriptionChamp DC_Prenom = ITable.Champs.ReturnObject("prenom");
				DescriptionChamp DC_Mail = ITable.Champs.ReturnObject("mail");
				DescriptionChamp DC_Tel1 = ITable.Champs.ReturnObject("tel1");
				DescriptionChamp DC_Tel2 = ITable.Champs.ReturnObject("tel2");
				DescriptionChamp DC_MotDePasse = ITable.Champs.ReturnObject("motdepasse");
				DescriptionChamp DC_FAdresse1 = ITableAdr.Champs.ReturnObject("adresse1");
				DescriptionChamp DC_FAdresse2 = ITableAdr.Champs.ReturnObject("adresse2");
				DescriptionChamp DC_FAdresse3 = ITableAdr.Champs.ReturnObject("adresse3");
				DescriptionChamp DC_FCode_Postal = ITableAdr.Champs.ReturnObject("code_postal");
				DescriptionChamp DC_FVille = ITableAdr.Champs.ReturnObject("ville");
				DescriptionChamp DC_FTel1 = ITableAdr.Champs.ReturnObject("tel1");
				DescriptionChamp DC_FFax = ITableAdr.Champs.ReturnObject("fax");
				// Remembers the previous record type across lines and files. The voucher branch
				// uses it to detect a switch from member lines.
				string TypeEnreg = "";
				#endregion
				foreach (string File in DicFichierImport.Keys)
				{
					using (StreamReader SRFile = new StreamReader(CheminDeTravail + "\\" + File))
					{
						// Each file gets its own batch, and whatever remains is flushed after the
						// file's last line.
						Instructions InstWrite = new Instructions();
						while (!SRFile.EndOfStream)
						{
							string LigneRead = SRFile.ReadLine();
							// Fields are positional. For type 1: 1–5 ident, names and phones, 6
							// sex as an integer, 8–10 day, month, year, 11 creation date, 12–18
							// address, 19–20 country and province, 21 comma-separated card codes,
							// 22–24 card dates and points, 25–26 mail and password.
							List<string> LReadCut = mellaNia.EDI.LecteurFile.AvSplit(LigneRead, mellaNia.Common.TSeparateur.PointVirgule);
							string No_membre = null;
							switch (LReadCut[0])
							{
								case "1"://Membre
									#region Import Members / Family client with cards
									TypeEnreg = LReadCut[0];
									// Finds members owning a card with any of the codes in field
									// 21, restricted by the client code condition. If several
									// match, the last one read is kept, the error is flagged and
									// the line is still imported.
									string SqlMembre = string.Format("SELECT distinct m.no_membre FROM membre AS m LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) LEFT JOIN code AS co ON(co.no_code = cc.no_code) WHERE co.code IN({0}) AND ({1})", RepCommon.StringSQL.GenerationINCote(LReadCut[21].Split(',')), RepCommon.ConditionCode.RetourWhereClient("co"));
									SQLDirectReader ReaderMembre = new RepGestionSQL.SQLDirectReader(SqlConnection, SqlMembre);
									ReaderMembre.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
									{
										int Compteur = 0;
										while (SqlDataResult.DataReader.Read())
										{
											Reader.CancelCheck();
											No_membre = SqlDataResult.DataReader.GetString(0);
											Compteur++;
										}
										if (Compteur > 1) { OutArgs.IsError = true; OutArgs.Message = LoadPack.StringFormat("Plus d'un client sélection avec la liste de code suivant : {0}", LReadCut[21]); }
									};
									ReaderMembre.Execute(CronTraitment);
									TFamilleClient Famille = null;

									// This reader has no query. Its RawTraitement callback only
									// supplies a reader for loading the existing family or
									// creating an empty one.
									SQLDirectReader ReaderFamille = new SQLDirectReader(SqlConnection);
									ReaderFamille.RawTraitement += delegate(SQLDirectReader Reader)
									{
										if (No_membre != null)
											Famille = TFamilleClient.CreateFamilleClientToMembre(No_membre, Reader);
										else
											Famille = TFamilleClient.CreateFamilleClient();
									};
									ReaderFamille.Execute(CronTraitment);
									Famille.Membres[0].Ident = ALaBonneTaille(LReadCut[1], DC_Ident);
									Famille.Membres[0].Nom = ALaBonneTaille(LReadCut[2], DC_Nom);
									Famille.Membres[0].Prenom = ALaBonneTaille(LReadCut[3], DC_Prenom);
									Famille.Membres[0].Tel1 = ALaBonneTaille(LReadCut[4], DC_Tel1);
									Famille.Membres[0].Tel2 = ALaBonneTaille(LReadCut[5], DC_Tel2);
									// Sexe and the three date parts must be integer text,
									// otherwise Convert throws and the whole run ends in the
									// catch.
									Famille.Membres[0].Sexe = (Sexe)Convert.ToInt32(LReadCut[6]);
									Famille.Membres[0].Mail = ALaBonneTaille(LReadCut[25], DC_Mail);
									Famille.Membres[0].MotDePasse = ALaBonneTaille(LReadCut[26], DC_MotDePasse);
									Famille.Membres[0].JJ1 = Convert.ToInt32(LReadCut[8]);
									Famille.Membres[0].MM1 = Convert.ToInt32(LReadCut[9]);
									Famille.Membres[0].AA1 = Convert.ToInt32(LReadCut[10]);

									Famille.Date_Create = StringSQL.FromSQLDateTime(LReadCut[11]).Date;
									Famille.Adresses.Adresse1 = ALaBonneTaille(LReadCut[12], DC_FAdresse1);
									Famille.Adresses.Adresse2 = ALaBonneTaille(LReadCut[13], DC_FAdresse2);
									Famille.Adresses.Adresse3 = ALaBonneTaille(LReadCut[14], DC_FAdresse3);
									Famille.Adresses.Code_Postal = ALaBonneTaille(LReadCut[15], DC_FCode_Postal);
									Famille.Adresses.Ville = ALaBonneTaille(LReadCut[16], DC_FVille);
									Famille.Adresses.Tel1 = ALaBonneTaille(LReadCut[17], DC_FTel1);
									Famille.Adresses.Fax = ALaBonneTaille(LReadCut[18], DC_FFax);
									// The cache key is lowercased, so "France" with an empty
									// province becomes "france-". The database is queried only the
									// first time a key appears, and only the first row is stored.
									LReadCut[19] = LReadCut[19].ToLower();
									LReadCut[20] = LReadCut[20].ToLower();
									string Cle = string.Format("{0}-{1}", LReadCut[19], LReadCut[20]);
									if (!_Pays.ContainsKey(Cle))
									{
										SQLDirectReader ReaderPays = new SQLDirectReader(SqlConnection, string.Format("SELECT no_pays FROM pays WHERE pays = '{0}' AND province = '{1}'", LReadCut[19].Replace("'", "''"), LReadCut[20].Replace("'", "''")));
										ReaderPays.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
										{
											while (SqlDataResult.DataReader.Read())
											{
												Reader.CancelCheck();
												_Pays.Add(Cle, SqlDataResult.DataReader.GetString(0));
												return;
											}
										};
										ReaderPays.Execute(CronTraitment);
									}
									Famille.Adresses.No_Pays = _Pays[Cle];
									string[] Codes = LReadCut[21].Split(',');
									string DateCreation = LReadCut[22];
									string DateValidation = LReadCut[23];
									string N_Point = LReadCut[24];
									// An empty No_Interne means a new family, which receives the
									// store, default tariff, mailing type and photo sequence
									// before its first card is updated. Existing families only get
									// the card update.
									if (Famille.No_Interne == "")
									{//No member so insert carte
										Famille.No_Magasin = _Configuration.No_Magasin;
										Famille.Membres[0].No_Tarification = Environment.UserParams.Comportement.TarificationDefaut;
										Famille.Membres[0].TypeMailingMembre = TypeMailingMembre.Mailling;
										Famille.Membres[0].No_SequencePhoto = "%nil%";
										CarteModif(Famille.Membres[0].Cartes[0], Codes, DateCreation, DateValidation, N_Point);
									}
									else
										CarteModif(Famille.Membres[0].Cartes[0], Codes, DateCreation, DateValidation, N_Point);
									InstWrite.Add(Famille.InstructionWrite());
									// The flush happens when the count exceeds 10, so the eleventh
									// queued family triggers a write.
									if (InstWrite.Count > 10)
									{
										new Operation() { Instructions = { InstWrite } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
										InstWrite.Clear();
									}
									#endregion
									break;
								case "2"://Bon
									#region Import Bon
									LReadCut[8] = LReadCut[8].Trim();
									// When voucher lines follow member lines, pending member
									// writes are sent first, so the member lookup below can find
									// members created by earlier lines.
									if (TypeEnreg == "1" && InstWrite.Count > 0)
									{
										new Operation() { Instructions = { InstWrite } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
										InstWrite.Clear();
									}
									TypeEnreg = LReadCut[0];
									string No_bon = null;
									// The code in field 8 was trimmed above, so the lookup and the
									// later Bon.Code assignment use the same value. Quotes are
									// doubled inside the literal.
									string SqlBon = string.Format("SELECT b.no_bon FROM bon AS b LEFT JOIN code AS co ON(co.no_code = b.no_code) WHERE co.code = '{0}' AND ({1})", LReadCut[8].Replace("'", "''"), RepCommon.ConditionCode.RetourWhereBon("co"));
									SQLDirectReader ReaderBon = new RepGestionSQL.SQLDirectReader(SqlConnection, SqlBon);
									ReaderBon.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
									{
										while (SqlDataResult.DataReader.Read())
										{
											Reader.CancelCheck();
											No_bon = SqlDataResult.DataReader.GetString(0);
										}
									};
									ReaderBon.Execute(CronTraitment);
									TBon Bon = null;
									SQLDirectReader ReaderBon1 = new SQLDirectReader(SqlConnection);
									ReaderBon1.RawTraitement += delegate(SQLDirectReader Reader)
									{
										// When no voucher matches the code, a new discount voucher
										// is built with fixed defaults, and the fields below are
										// then filled from the line.
										if (No_bon != null)
											Bon = TBon.CreateOnBon(No_bon, Reader);
										else
										{
											Bon = new TBon();
											Bon.Libelle = LoadPack.Translate("Carte privilège");
											Bon.Type_Bon = TType_Bon.BonReduction;
											Bon.No_Membre = "%nil%";
											Bon.No_Monnaies = "16384";
											Bon.No_Si_EntCdeCli = "%nil%";
											Bon.No_ModReg = "%nil%";
											Bon.No_LigVte = "%nil%";
											Bon.Flag = 0;
										}
									};
									ReaderBon1.Execute(CronTraitment);
									//Initialisation
									string SqlMembreBon = string.Format("SELECT distinct m.no_membre FROM membre AS m LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) LEFT JOIN code AS co ON(co.no_code = cc.no_code) WHERE co.code IN({0}) AND ({1})", RepCommon.StringSQL.GenerationINCote(LReadCut[9].Split(',')), RepCommon.ConditionCode.RetourWhereClient("co"));
									SQLDirectReader ReaderMembreBon = new RepGestionSQL.SQLDirectReader(SqlConnection, SqlMembreBon);
									ReaderMembreBon.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
									{
										int Compteur = 0;
										while (SqlDataResult.DataReader.Read())
										{
											Reader.CancelCheck();
											Bon.No_Membre = SqlDataResult.DataReader.GetString(0);
											Compteur++;
										}
										if (Compteur > 1) { OutArgs.IsError = true; OutArgs.Message = LoadPack.StringFormat("Plus d'un client sélection avec la liste de code suivant : {0}", LReadCut[9]); }
									};
									ReaderMembreBon.Execute(CronTraitment);
									//Code
									Bon.Date_Emis = RepCommon.StringSQL.FromSQLDateTime(LReadCut[1]).Date;
									// Empty date fields 2 and 6 become DateTime.MinValue instead
									// of being parsed.
									if (LReadCut[2] != "") { Bon.Date_Retour = RepCommon.StringSQL.FromSQLDateTime(LReadCut[2]).Date; }
									else { Bon.Date_Retour = DateTime.MinValue; }
									// A decimal comma is changed to a dot before parsing, so
									// "12,50" becomes 12.50.
									Bon.Montant = RepCommon.StringSQL.SQLToDecimal(LReadCut[3].Replace(',', '.'));//Problème de conversion
									Bon.SetN_Retour(Convert.ToInt32(RepCommon.StringSQL.SQLToDecimal(LReadCut[4])));
									Bon.Libelle = LReadCut[5];
									if (LReadCut[6] != "") { Bon.Date_Validite = RepCommon.StringSQL.FromSQLDateTime(LReadCut[6]).Date; }
									else { Bon.Date_Validite = DateTime.MinValue; }
									Bon.Quarantaine = (TypeQuarantaine)Convert.ToInt32(LReadCut[7]);
									Bon.Code.Code = LReadCut[8];
									InstWrite.Add(Bon.InstructionWrite());
									// Vouchers use a larger threshold than members: the 21st
									// queued voucher triggers a flush.
									if (InstWrite.Count > 20)
									{
										new Operation() { Instructions = { InstWrite } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
										InstWrite.Clear();
									}
									#endregion
									break;
							}
						}
						if (InstWrite.Count > 0)
						{
							new Operation() { Instructions = { InstWrite } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
							InstWrite.Clear();
						}
					}
				}
			}
			catch (Exception e)
			{
				OutArgs.IsError = true;
				OutArgs.Message = e.ToString();
			}
		}
		/// <summary>
		/// Maps the lowercased "country-province" key to no_pays. It belongs to the task instance,
		/// so entries survive between files and lines.
		/// </summary>
		Dictionary<string, string> _Pays = new Dictionary<string, string>();

		/// <summary>
		/// Merges the imported codes into a card. Existing codes are indexed by value, keeping the
		/// first entry for each value, and the entry with an empty code is removed. Codes not yet
		/// present are added with No_Carte set to the card's internal number. Points and validity
		/// are set only when a code carries the _CodeDeb prefix; otherwise the default card type is
		/// used.
		/// </summary>
		private void CarteModif(TCarte Carte, string[] Codes, string DateCreation, string DateValidation, string N_Point)
		{
			bool ClientRalvemex = false;
			Dictionary<string, TCodeCarte> DicStrCodeCarte = new Dictionary<string, TCodeCarte>();
			foreach (TCodeCarte Cod in Carte.CodeCartes)
			{
				if (!DicStrCodeCarte.ContainsKey(Cod.Code.Code))
				{
					DicStrCodeCarte.Add(Cod.Code.Code, Cod);
				}
			}
			if (DicStrCodeCarte.ContainsKey("")) Carte.CodeCartes.Remove(DicStrCodeCarte[""]);
			{
				List<string> NewCode = new List<string>();
				foreach (string NCode in Codes)
				{
					// Codes are left-padded to 13 digits before the prefix test: "0991234567890"
					// gives "099", while "99123" becomes "0000000099123" and gives "000".
					if (NCode.PadLeft(13, '0').Substring(0, 3) == _CodeDeb) ClientRalvemex = true;
					if (!DicStrCodeCarte.ContainsKey(NCode))
					{
						NewCode.Add(NCode);
					}
				}
				foreach (string NCode in NewCode)
				{
					TCodeCarte NCodeCarte = new TCodeCarte();
					NCodeCarte.No_Carte = Carte.No_Interne;
					NCodeCarte.Code.Code = NCode;
					Carte.CodeCartes.Add(NCodeCarte);
				}

				Carte.Date_Emit = StringSQL.FromSQLDateTime(DateCreation);
				if (ClientRalvemex)
				{
					Carte.No_TypeCarte = _Configuration.No_Type_Carte;
					Carte.N_Point = Convert.ToInt32(StringSQL.SQLToDecimal(N_Point));
					Carte.Date_Validite = StringSQL.FromSQLDateTime(DateValidation).Date;
					// A validity date of 1800-01-01 in the file is stored as DateTime.MinValue.
					if (Carte.Date_Validite.CompareTo(new DateTime(1800, 1, 1)) == 0) Carte.Date_Validite = DateTime.MinValue;
				}
				else
					Carte.No_TypeCarte = Clients.OptionClient.CarteDefaut;
			}
		}
		/// <summary>
		/// The name is compared in lowercase, so any casing of clients.csv is accepted and every
		/// other file is ignored.
		/// </summary>
		private bool _ControleMapp(string fichier)
		{
			if (fichier.ToLower() == "clients.csv") return true;
			return false; //contrôle de nom de fichier
		}
		/// <summary>
		/// Public and static, so the prefix is shared by all instances and can be changed from
		/// outside the class.
		/// </summary>
		public static string _CodeDeb = "099";
		#region DeleteDossier
		/// <summary>
		/// Empties subfolders recursively before deleting them. The folder passed in is emptied but
		/// kept.
		/// </summary>
		private void DeleteDossier(string chemindetravail)
		{
			DirectoryInfo Dir = new DirectoryInfo(chemindetravail);
			FileSystemInfo[] Files = Dir.GetFileSystemInfos();
			foreach (FileSystemInfo NFile in Files)
			{
				if ((NFile.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					DeleteDossier(chemindetravail.TrimEnd(new char[] { '\\', '/' }) + '\\' + NFile.Name);
				}
				NFile.Delete();
			}

		}
		#endregion
		/// <summary>
		/// Cuts a value to the column's Taille: "ABCDEFGH" with Taille 5 gives "ABCDE", while
		/// shorter values are returned unchanged.
		/// </summary>
		protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp)
		{
			return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
		}
	}
}
