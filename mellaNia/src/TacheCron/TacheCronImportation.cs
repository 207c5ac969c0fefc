/*
 * Runs a scheduled import job. It clears a temporary working folder, fetches the files whose names
 * match configured wildcard patterns from an FTP server or a local folder, can archive them into a
 * timestamped zip, and expands any zip it fetched. It then runs one importer per enabled import
 * type, in a fixed order, over the matching files. Every importer shares one IEReplicateur, which
 * carries the options, the progress messages and the log, and the referencier options are loaded
 * into it before later importers read them. At the end it can delete the source files, removes the
 * working folder, writes the log and attaches it to the job output as HTML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Utilitaire;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using TemplateObjet;
using System.IO;
using mellaNia.Common;
using mellaNia.Utilitaire;
using LoadResources;
using logger;

namespace mellaNia.TacheCron
{
	public class TacheCronImportation:CronTacheWithArgs<CronArgsImportation>
	{

		/// <summary>
		/// No exception leaves the main try. Each one is logged through WriteException and the
		/// error flag is then derived from the log's level, so the HTML journal is still attached
		/// after a failure.
		/// </summary>
		protected override void Run(
			ProgressTraitment CronTraitment, 
			IDbConnection SqlConnection, 
			CronTache.CronTacheRunOutArgs OutArgs)
		{
			OutArgs.IsError = false;
            // This single extractor lives for the whole run. Each importer below receives it
            // together with its current OptionImp.
            IEReplicateur IExtracteur = new IEReplicateur(CronTraitment, SqlConnection, Environment, _Configuration.No_Param_Referencier);
			IExtracteur.LogWriter = new LogWriter(LoadPack.StringFormat("Importation automatique"),TypeLogApplicatif.Importation);
			try
			{
				#region ALlocation chemin travail

				// Keys are the names of the files fetched into the working folder, and the values
				// are never used. The keys drive archiving, zip extraction and source deletion.
				// Checking ContainsKey stops a file from being fetched twice when several patterns
				// match it.
				Dictionary<String,String> ZipExtraite = new Dictionary<String,String>();
				// If this folder already exists, DeleteDossier removes it along with its files, and
				// it is then created again empty.
				String cheminDeTravail = ((VNWDaemon)(this.Environment.Daemon)).GetNewTmpFilename();
				DirectoryInfo d = null;
				
				if(Directory.Exists(cheminDeTravail))
				{
					d = new DirectoryInfo(cheminDeTravail);
					IExtracteur.Message(
						LoadPack.StringFormat("Suppression des fichiers temporaires dans le dossier {0}",cheminDeTravail)); 
					this.DeleteDossier(cheminDeTravail);
					d = Directory.CreateDirectory(cheminDeTravail);
				}
				else
				{
					d = Directory.CreateDirectory(cheminDeTravail);
					IExtracteur.Message(
						LoadPack.StringFormat("Création du dossier {0}",cheminDeTravail));
				}
				
				#endregion

				#region Medium
				
				// An empty host selects local-folder mode, where URL.Path is read as a directory
				// on disk.
				if(_Configuration.URL.Host!="")
				{
					FtpClient clientFtp = new FtpClient(this.Environment.Daemon.Config.Proxy);
					clientFtp.URL = _Configuration.URL;
					clientFtp.Login(CronTraitment);

					try
					{
						// NameFiles holds wildcard patterns separated by semicolons.
						String[] NameFiles = _Configuration.NameFiles.Split(';');
						String[] tabFile = clientFtp.GetFileList(CronTraitment);

						foreach(String fileActiv in NameFiles)
						{
							// The pattern is turned into an anchored regex: ? becomes one
							// character and * becomes any run of characters. For example,
							// "art*.zip" becomes "^art(.*).zip$", which matches "art01.zip". Other
							// regex characters pass through unchanged. Matching in this FTP branch
							// is case-sensitive.
							string regex2File = "^"+fileActiv+"$";
							regex2File = regex2File.Replace("?","(.)");
							regex2File = regex2File.Replace("*","(.*)");
							System.Text.RegularExpressions.Regex regx2File = new System.Text.RegularExpressions.Regex(regex2File);

							// A remote name is downloaded only if its resolved local path stays
							// inside the working folder, so a name whose ".." segments lead
							// elsewhere is skipped.
							foreach(String tFile in tabFile)
								if(regx2File.IsMatch(tFile)
									&& ZipExtraite.ContainsKey(tFile)==false
									&& EstDansDossier(cheminDeTravail, cheminDeTravail + Path.DirectorySeparatorChar + tFile))
								{
									ZipExtraite.Add(tFile,"");
									IExtracteur.Message(
										LoadPack.StringFormat("Téléchargement du fichier : {0}",tFile));
									clientFtp.Download(CronTraitment, tFile, cheminDeTravail + Path.DirectorySeparatorChar + tFile);

								}

						}
					}
					finally
					{
						// The FTP session is closed even when listing or downloading throws.
						clientFtp.Close();
					}				
				}
				else
				{
					
					// Slashes become the platform separator and any trailing separator is trimmed,
					// so joining with a separator later gives a single one. This rewrites
					// _Configuration.URL.Path itself, and the same normalisation is repeated
					// before deletion.
					_Configuration.URL.Path = _Configuration.URL.Path.Replace('/',Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);

					String[]NameFiles=_Configuration.NameFiles.Split(';');
					System.IO.FileInfo[] tabFile = new DirectoryInfo(_Configuration.URL.Path).GetFiles();

					foreach(String fileActiv in NameFiles)
					{
						// In local mode the patterns and file names are both lowercased, which
						// makes matching case-insensitive. Files are copied under their lowercased
						// names, and those names become the keys.
						string regex2File = "^"+fileActiv.ToLower()+"$";
						regex2File = regex2File.Replace("?","(.)");
						regex2File = regex2File.Replace("*","(.*)");
						System.Text.RegularExpressions.Regex regx2File = new System.Text.RegularExpressions.Regex(regex2File);

						foreach(System.IO.FileInfo tFile in tabFile)
							if(regx2File.IsMatch(tFile.Name.ToLower())
								&& ZipExtraite.ContainsKey(tFile.Name.ToLower())==false)
							{
								ZipExtraite.Add(tFile.Name.ToLower(),"");
								IExtracteur.Message(
									LoadPack.StringFormat("Copie du fichier : {0}",tFile));
								// Overwrite is true, so a file with the same name already in the
								// working folder is replaced.
								tFile.CopyTo(cheminDeTravail + Path.DirectorySeparatorChar + tFile.Name.ToLower(), true);
							}
					}
				}
				#endregion

				#region Archivage

				if(_Configuration.Archive)
				{
					// Generation du fichier d'archivage
					System.IO.Stream fluxArchive = null;

					String cheminLocalArchive = "";

					if(_Configuration.CheminArchive!="")
					{
						cheminLocalArchive = _Configuration.CheminArchive.Replace('/',Path.DirectorySeparatorChar);
					}
					else
					{
						// Without a configured archive folder, archives go under the local
						// application data folder in a subfolder named after the licence.
						cheminLocalArchive = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)
							+Path.DirectorySeparatorChar + "Archive-" + this.Environment.Daemon.Licence.Name;					
					}

					if(Directory.Exists(cheminLocalArchive)==false)
					{
						Directory.CreateDirectory(cheminLocalArchive);
						IExtracteur.Message(
							LoadPack.StringFormat("Création du dossier {0}",cheminLocalArchive));
					}

					// The sortable "s" date format contains colons, which are not allowed in
					// Windows file names. They are replaced by dots.
					String fichierArchive = cheminLocalArchive
						+ Path.DirectorySeparatorChar 
						+LoadPack.StringFormat("Archive-{0:s}.zip",DateTime.Now).Replace(':','.');

					IExtracteur.Message(
						LoadPack.StringFormat("Création de l'archive : {0}",fichierArchive));
					
					// Create truncates, so an archive left by a run within the same second is
					// replaced.
					fluxArchive = new System.IO.FileStream(fichierArchive,System.IO.FileMode.Create);

					try
					{
						// The zip writer is closed in the inner finally, before its file stream,
						// so the archive is finished before the underlying file closes.
						ZipSecurizedArchive zipArchive = new ZipSecurizedArchive(fluxArchive);
						zipArchive.Password = null;

						try
						{
							foreach(String nomFichier in ZipExtraite.Keys)
								zipArchive.AddFile(cheminDeTravail
									+Path.DirectorySeparatorChar 
									+nomFichier.ToLower(), nomFichier);
						}
						finally{zipArchive.Close();}
					}
					finally{fluxArchive.Close();}
				}
					
				#endregion

				#region Extraction des Zip

				// Any fetched file whose name contains ".ZIP", in any case, is expanded into the
				// working folder and then deleted, so only its contents remain for the importers.
				foreach(String nomFichier in ZipExtraite.Keys)
				{
					if(nomFichier.ToUpper().IndexOf(".ZIP")>=0)
					{
						System.IO.FileInfo localfileZip = new System.IO.FileInfo(cheminDeTravail
							+Path.DirectorySeparatorChar 
							+nomFichier);

						IExtracteur.Message(
							LoadPack.StringFormat("Extraction de {0}",nomFichier));
						
						System.IO.Stream fluxZIP;

						fluxZIP = new System.IO.FileStream(cheminDeTravail
							+Path.DirectorySeparatorChar 
							+nomFichier.ToLower(), System.IO.FileMode.Open);
						try
						{
							ZipSecurizedArchiveReader zipreader = new ZipSecurizedArchiveReader(fluxZIP);
							zipreader.SansDossier = true;
							zipreader.Password = null;

							try
							{
								zipreader.ExpandTo(cheminDeTravail);
							}
							finally{zipreader.Close();}
						}
						finally{fluxZIP.Close();}
						
						// The zip is deleted only after both its reader and its stream have been
						// closed.
						localfileZip.Delete();
					}
				}
				#endregion

				// This listing is taken after extraction, so it holds the extracted files and the
				// non-zip files that were fetched. Any subdirectory is skipped by the Directory
				// attribute test in every block below.
				FileSystemInfo[] tabFileLocalExp	= d.GetFileSystemInfos();

				#region Passage des Régex

				// Each import type gets one compiled pattern. If a TImp appears twice in
				// TypeFileImport, Add throws and the outer catch stops the run. An empty TypeFile
				// is rewritten in the configuration to "*", which matches every file.
				Dictionary<TImp,Regex> regexFile = new Dictionary<TImp, Regex>();

				foreach(CronArgsImportation.ImportFile fi in _Configuration.TypeFileImport)
				{
					if(fi.TypeFile=="")	fi.TypeFile = "*";
					string regexnameFicher = "^"+fi.TypeFile.ToLower()+"$";
					regexnameFicher = regexnameFicher.Replace("?","(.)");
					regexnameFicher = regexnameFicher.Replace("*","(.*)");
					System.Text.RegularExpressions.Regex regxnameFicher = new System.Text.RegularExpressions.Regex(regexnameFicher); 				
					regexFile.Add(fi.TImp,regxnameFicher);
				}

				#endregion

				// A block runs only when its flag is set in TypeImportations and it has a pattern.
				// A file matching the patterns of several types is imported once by each of them.
				// The blocks run in the order written, with referencier first.
				if((_Configuration.TypeImportations & TImp.Referencier) == TImp.Referencier
					&& regexFile.ContainsKey(TImp.Referencier))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Referencier].IsMatch(f.Name.ToLower()))
						{
							// Every matching file gets a new importer, built with the extractor's
							// current options.
							mellaNia.Importateur.IReferencier Importer= 
								new mellaNia.Importateur.IReferencier(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
							// If the referencier import leaves OptionImp null, the run stops with
							// a UEG_Exception, which the catch below logs. Otherwise its options
							// are stored on the shared extractor, so every later importer built
							// from IExtracteur.OptionImp receives them.
							if(Importer.OptionImp == null)
								throw new UEG_Exception(
									16777376,
									LoadPack.Translate("Paramétrages de référenciers"));
							IExtracteur.SetOption(Importer.OptionImp);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Cat1) == TImp.Cat1
					&& regexFile.ContainsKey(TImp.Cat1))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Cat1].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ICategorie1 Importer=						
								new mellaNia.Importateur.ICategorie1(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Cat2) == TImp.Cat2
					&& regexFile.ContainsKey(TImp.Cat2))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Cat2].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ICategorie2 Importer=
								new mellaNia.Importateur.ICategorie2(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Cat3) == TImp.Cat3
					&& regexFile.ContainsKey(TImp.Cat3))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Cat3].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ICategorie3 Importer=
								new mellaNia.Importateur.ICategorie3(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Cat4) == TImp.Cat4
					&& regexFile.ContainsKey(TImp.Cat4))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Cat4].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ICategorie4 Importer=
								new mellaNia.Importateur.ICategorie4(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}
				
				if((_Configuration.TypeImportations & TImp.Saison) == TImp.Saison
					&& regexFile.ContainsKey(TImp.Saison))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Saison].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ISaison Importer=
								new mellaNia.Importateur.ISaison(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}
					
				if((_Configuration.TypeImportations & TImp.Collection) == TImp.Collection
					&& regexFile.ContainsKey(TImp.Collection))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Collection].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ICollection Importer=
								new mellaNia.Importateur.ICollection(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Magasin) == TImp.Magasin
					&& regexFile.ContainsKey(TImp.Magasin))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Magasin].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.IMagasin Importer=
								new mellaNia.Importateur.IMagasin(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Marque) == TImp.Marque
					&& regexFile.ContainsKey(TImp.Marque))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Marque].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.IMarque Importer=
								new mellaNia.Importateur.IMarque(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.RFS) == TImp.RFS
					&& regexFile.ContainsKey(TImp.RFS))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.RFS].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.ISous_Famille Importer=
								new mellaNia.Importateur.ISous_Famille(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Modele) == TImp.Modele
					&& regexFile.ContainsKey(TImp.Modele))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Modele].IsMatch(f.Name.ToLower()))
						{
							// Beyond the common arguments, the model importer takes the default
							// collection from the user's behaviour settings and the brand, season,
							// store list and currency settings from the job configuration.
							mellaNia.Importateur.IModele Importer =
								new mellaNia.Importateur.IModele(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
								Environment.UserParams.Comportement.CollectionDefaut,_Configuration.No_Marque, _Configuration.No_Saison, _Configuration.ListMagasin,
								_Configuration.ForcerMonnaies, _Configuration.No_Monnaies);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Commande) == TImp.Commande
					&& regexFile.ContainsKey(TImp.Commande))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Commande].IsMatch(f.Name.ToLower()))
						{
							// Both date arguments of the order importer are today's date.
							mellaNia.Importateur.ICommande Importer =
								new mellaNia.Importateur.ICommande(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
															 Environment.UserParams.Comportement.CollectionDefaut,
															 _Configuration.No_Marque, _Configuration.No_Magasin,
															 System.DateTime.Today, _Configuration.Coef_Pa, System.DateTime.Today,
															 _Configuration.TypeCde,_Configuration.ForcerMonnaies,_Configuration.No_Monnaies);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.RecCde) == TImp.RecCde
					&& regexFile.ContainsKey(TImp.RecCde))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.RecCde].IsMatch(f.Name.ToLower()))
						{
							// The order-receipt importer takes today's date along with the brand,
							// store, purchase coefficient and currency settings from the
							// configuration.
							mellaNia.Importateur.IRecCde Importer =
								new mellaNia.Importateur.IRecCde(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
								Environment.UserParams.Comportement.CollectionDefaut,
								_Configuration.No_Marque, _Configuration.No_Magasin,System.DateTime.Today,
								_Configuration.Coef_Pa, 0,_Configuration.ForcerMonnaies, _Configuration.No_Monnaies);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Reception) == TImp.Reception
					&& regexFile.ContainsKey(TImp.Reception))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Reception].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.IReception Importer =
								new mellaNia.Importateur.IReception(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
								Environment.UserParams.Comportement.CollectionDefaut,
								_Configuration.No_Marque, _Configuration.No_Magasin,System.DateTime.Today,_Configuration.Coef_Pa,
								0,_Configuration.ForcerMonnaies, _Configuration.No_Monnaies);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}




				if((_Configuration.TypeImportations & TImp.Transfert) == TImp.Transfert
					&& regexFile.ContainsKey(TImp.Transfert))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Transfert].IsMatch(f.Name.ToLower()))
						{
							// The transfer importer receives two store numbers, No_MagasinE and
							// No_MagasinR, along with OpTra from the configuration.
							mellaNia.Importateur.ITransfert Importer =
								new mellaNia.Importateur.ITransfert(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
								Environment.UserParams.Comportement.CollectionDefaut,
								_Configuration.No_Marque, _Configuration.No_MagasinE,_Configuration.No_MagasinR,System.DateTime.Today,
								_Configuration.Coef_Pa, _Configuration.OpTra);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.ChangementPrix) == TImp.ChangementPrix
					&& regexFile.ContainsKey(TImp.ChangementPrix))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.ChangementPrix].IsMatch(f.Name.ToLower()))
						{
							// The price importer applies to the configured list of stores rather
							// than to a single store.
							mellaNia.Importateur.IPrix Importer =
								new mellaNia.Importateur.IPrix(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier,
								Environment.UserParams.Comportement.CollectionDefaut,
								_Configuration.No_Marque,  _Configuration.ListMagasin,System.DateTime.Today, _Configuration.ForcerMonnaies, _Configuration.No_Monnaies);
							Importer.Importer(f.FullName,CronTraitment);

						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Vente) == TImp.Vente
					&& regexFile.ContainsKey(TImp.Vente))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Vente].IsMatch(f.Name.ToLower()))
						{
							// The sales importer takes its update and stock flags, sub-family,
							// seller and currency settings from the job configuration.
							mellaNia.Importateur.IVente Importer =
								new mellaNia.Importateur.IVente(IExtracteur, Environment.UserParams, IExtracteur.OptionImp,
								_Configuration.No_Param_Referencier,_Configuration.ForceMaj, _Configuration.No_Sous_Famille,
								_Configuration.UpdateExistant, _Configuration.No_Vendeur,
								_Configuration.ForcerMonnaies, _Configuration.No_Monnaies, _Configuration.SansModifStock);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.Inventaire) == TImp.Inventaire
					&& regexFile.ContainsKey(TImp.Inventaire))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.Inventaire].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.IInventaireBarres Importer = 
								new mellaNia.Importateur.IInventaireBarres(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}

				if((_Configuration.TypeImportations & TImp.ChequeCad) == TImp.ChequeCad
					&& regexFile.ContainsKey(TImp.ChequeCad))
				{
					foreach(FileSystemInfo f in tabFileLocalExp)
					{
						if((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory
							&& regexFile[TImp.ChequeCad].IsMatch(f.Name.ToLower()))
						{
							mellaNia.Importateur.IChequeCad Importer = 
								new mellaNia.Importateur.IChequeCad(IExtracteur,Environment.UserParams,IExtracteur.OptionImp,_Configuration.No_Param_Referencier);
							Importer.Importer(f.FullName,CronTraitment);
						}
					}
				}


				#region Suppression Ftp

				// Sources are deleted only when every import finished without an exception,
				// because any exception jumps straight to the catch. Every key is deleted,
				// including zip files already expanded locally. In local mode the keys are the
				// lowercased names.
				if(_Configuration.DeleteServeur==true)
				{
					if(_Configuration.URL.Host!="")
					{
						FtpClient ftp = new FtpClient(Environment.Daemon.Config.Proxy);
						ftp.URL = _Configuration.URL;
						ftp.Login(CronTraitment);
						try
						{
							foreach(String NomFichier in ZipExtraite.Keys)
							{
								ftp.DeleteRemoteFile(CronTraitment, NomFichier);
							}
						}
						finally{ftp.Close();}
					}
					else
					{
						_Configuration.URL.Path = _Configuration.URL.Path.Replace('/',Path.DirectorySeparatorChar). TrimEnd(Path.DirectorySeparatorChar);

						foreach(String NomFichier in ZipExtraite.Keys)
						{
							// The path was normalised before this point, so joining with one
							// separator gives a valid path.
							File.Delete(_Configuration.URL.Path + Path.DirectorySeparatorChar+ NomFichier);
						}
					}
				}
				#endregion


				// The working folder is removed only on success. After an exception it stays in
				// place.
				DeleteDossier(d);

			}
			catch(System.Exception cbe)
			{
				IExtracteur.WriteException(cbe);
			}
			finally
			{
				// The log is written whether or not an exception occurred, so the level checked
				// below includes any exception recorded by WriteException.
				IExtracteur.WriteLog(CronTraitment);
			}

			// Any final level other than Information, such as a warning or an error, marks the job
			// as failed.
			if(IExtracteur.LogWriter.NiveauErreur != Typeligne.Information)
				OutArgs.IsError = true;
			
			#region Prépation du log

			// The log is read back from the database using the extractor's log number and rendered
			// as HTML. It is filtered with hyperlinks turned off and attached as Journal.html,
			// encoded as UTF-16 bytes.
			FilterBalise filerBalise = new FilterBalise(CronTraitment, SqlConnection, Environment.UserParams, Environment.UserRights,"");
			filerBalise.HyperLiens = false;
			LogWriter  Log = LogWriter.Read(CronTraitment, SqlConnection, IExtracteur._No_LogApplicatif);
			OutArgs.Attachments.Add(RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.CreateFromBytes(
				Encoding.Unicode.GetBytes((string)filerBalise.Changement(
				Log.GenerationHtml(this.Environment.UserParams,true)))
				,@"Journal.html"));

			#endregion
		}

		#region Spécifique Service
		/// <summary>
		/// A separator is appended to the base path so that a sibling folder sharing its prefix is
		/// rejected. For example, with the folder "C:\tmp\w1", the path "C:\tmp\w10\x" is checked
		/// against "C:\tmp\w1\", is not a prefix match, and returns false. Both paths are resolved
		/// to absolute form, and the comparison ignores case.
		/// </summary>
		private static bool EstDansDossier(String dossier, String chemin)
		{
			String baseComplete = Path.GetFullPath(dossier).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(chemin).StartsWith(baseComplete, StringComparison.OrdinalIgnoreCase);
		}
		/// <summary>
		/// Wraps the path in a DirectoryInfo and delegates to the overload below.
		/// </summary>
		private void DeleteDossier(String chemindetravail)
		{
			DirectoryInfo d = new DirectoryInfo(chemindetravail);
			this.DeleteDossier(d);
		}
		/// <summary>
		/// Deletes the files directly inside the folder and then the folder itself.
		/// DirectoryInfo.Delete() is not recursive, so it throws if any subfolder remains.
		/// </summary>
		private void DeleteDossier(DirectoryInfo directory)
		{
			FileInfo[] tabfile = directory.GetFiles();
			foreach(FileInfo ffile in tabfile)
				ffile.Delete();
			directory.Delete();
		}
		#endregion
	}
}
