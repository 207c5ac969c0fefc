/*
 * Loads the values of a ParamsSet from a local XML file and then from SQL tables, and saves
 * changed values back. Load creates a fresh ParamsValues in the shared Options field and reads the
 * local file. It then queues SQL queries whose rows ReadParams_DatasTraitment writes into Options,
 * so a later source overwrites an earlier one for the same key. InstSave rewrites the local file
 * with machine-level values and returns replication instructions for changed values stored
 * elsewhere, without running SQL itself. Both public methods lock on the instance, and the readers
 * write into Options, so they need Load to have created it first.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using logger;
using TemplateObjet.API;
using JaldaNex;
using RepGestionSQL;
using RepGestionBase.Replication;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using LoadResources;

namespace RepGestionBase
{
    /// <summary>
    /// Permet de gérer les paramêtres connecté à une source de données, MySQL
    /// </summary>
	public class ParamStock
	{
        /// <summary>
        /// Constructeur rendant la possibilité de récupérer ou remplacer les paramètres ultérieurement
        /// </summary>
        /// <code source="RepGestionBaseAPIExamples/Parametre.cs" region="TSetParams" lang="CS" title="Exemple sur les paramètres" />
        /// <param name="set">Les paramètres sous forme de jeu de paramètres</param>
        public ParamStock(ParamsSet set) { Set = set; }
		
		/// <summary>
		/// Shared by all instances and relative, so the file actually used depends on the process
		/// current directory.
		/// </summary>
		public static string PathToLocalParams = "./Local/local-params.xml";
        /// <summary>
        /// Gates both the read in Load and the rewrite in InstSave.
        /// </summary>
        public bool UseLocal = true;
        /// <summary>
        /// Definitions are looked up by lowercase name, and the type of each DefaultValue decides
        /// how raw text is converted.
        /// </summary>
        ParamsSet Set;
        /// <summary>
        /// Target of every read; null until Load assigns it.
        /// </summary>
        ParamsValues Options;

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region ReadParams
        /// <summary>
        /// Called for each query result; UID 5 is the profile user query built in Load, and every
        /// other UID returns key/value rows.
        /// </summary>
        void ReadParams_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // en-GB parses decimals with a dot, so "12.50" gives 12.50m.
            IFormatProvider culture = new CultureInfo("en-GB", true);
            System.Data.IDataReader rdParam = SqlDataResult.DataReader;
            try
            {
                if (SqlDataResult.Query.UID == 5)
                {
                    while (rdParam.Read())
                    {
                        // If several rows come back, the last one wins.
                        Options.Username = FormatString.StylePrenom(rdParam.GetString(0));
                    }
                    // SELECT utilisateur FROM profil WHERE no_profil = '{0}'
                }
                else
                    while (rdParam.Read())
                    {
                        // Keys are lowercased to match Set; keys with no definition are skipped
                        // silently.
                        string valueName = rdParam.GetString(0).ToLower();
                        Param param = Set[valueName];
                        if (param != null)
                        {
                            try
                            {
                                object value;
                                string tmpRead = rdParam.GetString(1);
                                // A null value falls back to the parameter's default.
                                if (tmpRead == null)
                                    value = param.DefaultValue;
                                else if (param.DefaultValue is decimal)
                                    value = System.Convert.ToDecimal(tmpRead, culture);
                                else
                                {
                                    try
                                    {
                                        // Invariant culture is tried first; the fallback below
                                        // retries with the converter's default culture.
                                        value = TypeDescriptor.GetConverter((param.DefaultValue).GetType()).ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, tmpRead);
                                    }
                                    catch
                                    {
                                        value = TypeDescriptor.GetConverter((param.DefaultValue).GetType()).ConvertFromString(tmpRead);
                                    }
                                }

                                try
                                {
                                    // A rejected assignment is ignored, so Options keeps the value
                                    // from the local file or a less specific query.
                                    Options[valueName] = value;
                                }
                                catch { }
                            }
                            catch (Exception ex)
                            {
                                // A conversion failure is logged with the key, and the loop goes
                                // on to the next row.
                                RensarenLogs.logs.AddError(new logger.UEG_Exception(ex, (uint)logger.EUExceptionData.CantConvertValue, new string[] { valueName }));
                            }
                        }
                    } // while (rdParam.Read())
            }
            catch (Exception ex)
            {
				string tmpError="";
				// Tries to add the current key to the log entry; the rest of this result is not
				// read.
				try {tmpError=rdParam.GetString(0);}catch{}
                RensarenLogs.logs.AddEntry(LogType.Error, new logger.UEG_Exception(ex, (uint)logger.EUExceptionData.CantReadDB, new string[] { tmpError }));
            }
        }
        #endregion
		
        #region fonctions de lecture en local
		/// <summary>
		/// Lit les paramètres locaux dans un document Xml
		/// </summary>
		/// <param name="Filename">Nom du fichier Xml</param>
		void LocalParamsRead(string Filename)
		{
			// Same lock as Load, which calls this method; Monitor locks are reentrant, so this
			// does not block.
			lock(this)
			{
				try
				{
					XmlDocument LocalOptions=new XmlDocument();
					// No resolver, so no external resources are fetched while loading.
					LocalOptions.XmlResolver = null;
					LocalOptions.Load(Filename);
					// LocalParamsSave writes no XML declaration, so the first child is the root
					// element and its children are the values.
					foreach(XmlNode valNode in LocalOptions.FirstChild)
					{
						string valueName=valNode.LocalName.ToLower();
                        Param param = Set[valueName];
                        if (param != null)
						{
							try
							{
								object value = null;
								try
								{
                                    // Same two-step conversion as the database path, without the
                                    // decimal special case.
                                    value = TypeDescriptor.GetConverter((param.DefaultValue).GetType()).ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, valNode.InnerText);
                                }
								catch
								{
                                    value = TypeDescriptor.GetConverter((param.DefaultValue).GetType()).ConvertFromString(valNode.InnerText);
                                }
                                try
                                {
                                    Options[valueName] = value;
                                }
                                catch { }
							}
							catch(Exception ex)
							{
                                RensarenLogs.logs.AddError(new logger.UEG_Exception(ex, (uint)logger.EUExceptionData.CantConvertValue, new string[] { valueName }));
							}
						}
					}
				}
				catch(DirectoryNotFoundException)
				{
                    // A missing file or folder only logs a warning, and the defaults from
                    // CreateFromSet stay.
                    RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Les paramètres locaux n'ont pas été trouvés, utilisation des valeurs par défaut...")));
				}
				catch(FileNotFoundException)
				{
                    RensarenLogs.logs.AddWarning(new Exception(LoadPack.Translate("Les paramètres locaux n'ont pas été trouvés, utilisation des valeurs par défaut...")));
				}
				catch(Exception ex)
				{
					// Any other load error is wrapped and rethrown; the finally block still runs.
					throw new UEG_Exception(ex, (uint)EUExceptionData.CantLoadResource);
				}
				finally
				{
                    // Runs on success and on failure alike.
                    Options.SetChanged();
				}
			}
		
		}
        #endregion

        #region fonctions d'écriture en local
        //! Ecris les paramètres en local
        void LocalParamsSave(string Filename, ParamsValues SetToSave)
        {
            lock (this)
            {
                // Collects entries in the existing file that Set does not define, so they survive
                // the rewrite.
                Hashtable HashLocalOptionsNotUsed = new Hashtable();
                try
                {
                    XmlDocument LocalOptions = new XmlDocument();
                    LocalOptions.XmlResolver = null;
                    LocalOptions.Load(Filename);
                    foreach (XmlNode valNode in LocalOptions.FirstChild)
                    {
                        string valueName = valNode.LocalName.ToLower();
                        Param param = Set[valueName];
                        if (param == null)
                        {
                            // Hashtable.Add throws on a repeated name, which the general catch
                            // below turns into CantLoadResource.
                            HashLocalOptionsNotUsed.Add(valNode.LocalName.ToLower(), valNode.InnerText);
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                }
                catch (Exception ex)
                {
                    // Only FileNotFoundException is treated as an empty file; a missing folder
                    // ends up here.
                    throw new UEG_Exception(ex, (uint)EUExceptionData.CantLoadResource);
                }
                // The file is truncated only after the old content has been read.
                StreamWriter tfile = File.CreateText(Filename);
                try
                {
                    tfile.WriteLine("<localparams>");

                    // Preserved entries are written first, in Hashtable order, and current machine
                    // values follow.
                    foreach (DictionaryEntry valueEntry in HashLocalOptionsNotUsed)
                    {
                        string value = (string)valueEntry.Value;
                        string name = (string)valueEntry.Key;
                        // Values are escaped so that '<' or '&' remain readable on the next read.
                        tfile.WriteLine("<" + name + ">" + System.Security.SecurityElement.Escape(value) + "</" + name + ">");
                    }
                    foreach (Param param in Set)
                    {
                        // Only CurrentMachine parameters go to the file; the others are saved
                        // through InstSave instructions.
                        if (param.SaveMethod == ParamLocation.CurrentMachine)
                        {
                            object value = SetToSave[param.Name];
                            // Uses the converter of the value's runtime type with invariant
                            // culture, matching the first attempt made in LocalParamsRead.
                            string tmp = TypeDescriptor.GetConverter(value.GetType()).ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, value);
                            string name = param.Name;
                            // Only the text is escaped; the element name is written as is.
                            tfile.WriteLine("<" + name + ">" + System.Security.SecurityElement.Escape(tmp) + "</" + name + ">");
                        }
                    }
                    tfile.WriteLine("</localparams>");
                }
                finally
                {
                    // Releases the handle even if a conversion throws, which can leave the file
                    // partly written.
                    tfile.Close();
                }
            }
        }
        #endregion

		/// <summary>
		/// Charge les paramêtres de la BDD
		/// </summary>
		/// <param name="LoadTraitment">Indicateur de progression</param>
		/// <param name="Licence">Objet gérant la licence de l'utilisateur, permet de limiter la visibilité des paramêtres</param>
		/// <param name="sqlLink">Objet de connection à la base MySql</param>
		/// <param name="NoMagasin">Numéro de magasin</param>
		/// <param name="NoProfil">Numéro de proil</param>
		public ParamsValues Load(ProgressTraitment LoadTraitment, JaldaNex.JaldaNex Licence, ISqlConnectionsPool sqlLink, string NoMagasin,string NoProfil)
		{
			lock(this)
			{
                // Each Load replaces Options, so an object returned by a previous Load no longer
                // receives updates.
                Options = ParamsValues.CreateFromSet(Set, Licence,NoProfil);
                Options.No_Magasin = NoMagasin;
				// Local values are read before the SQL queries, so database rows override them for
				// the same key.
				if (UseLocal)
				{
					LocalParamsRead(PathToLocalParams);
				}
				if (sqlLink != null)
				{
                    // Queries are listed from most to least specific (store+profile, profile,
                    // store, base) and run in reverse, so that each more specific row overwrites
                    // the more general ones.
                    List<SQLQuery> queries = new List<SQLQuery>();
                    // Example: NoMagasin "3" and NoProfil "" queue only the store query (3) and
                    // the base query (4).
                    if (NoMagasin != "" && NoProfil != "")
                    {
                        queries.Add(new SQLQuery(1, string.Format("SELECT params_key, params_value FROM params_magasin_profil AS p WHERE p.no_magasin = '{0}' AND no_profil = '{1}'", EscapeSql(NoMagasin), EscapeSql(NoProfil))));
                    }
                    if (NoProfil != "")
                    {
                        queries.Add(new SQLQuery(2, string.Format("SELECT params_key, params_value FROM params_Profil WHERE no_profil = '{0}'", EscapeSql(NoProfil))));
                    }
                    if (NoMagasin != "")
                    {
                        queries.Add(new SQLQuery(3, string.Format("SELECT params_key, params_value FROM params_magasin AS p WHERE p.no_magasin = '{0}'", EscapeSql(NoMagasin))));
                    }
                    queries.Add(new SQLQuery(4, "SELECT params_key, params_value FROM params_base"));
                    // After reversing, the order is base, store, profile, store+profile; in the
                    // example above the base query runs, then the store query overrides it.
                    queries.Reverse();
                    // Added after the reverse so the user lookup comes last and never reorders the
                    // parameter queries.
                    if (NoProfil != "")
                    {
                        queries.Add(new SQLQuery(5, string.Format("SELECT utilisateur FROM profil WHERE no_profil = '{0}'", EscapeSql(NoProfil))));
                    }
                    try
                    {
                        SQLDirectReader rader = new SQLDirectReader(sqlLink, queries.ToArray());
                        // The handler must be attached before Execute so that each result reaches
                        // Options.
                        rader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(ReadParams_DatasTraitment);
                        rader.Execute(LoadTraitment);
                    }
                    finally
                    {
                        // Runs even if Execute throws, so values read before the failure are still
                        // flagged.
                        Options.SetChanged();
                    }
				}
			}
			return Options;
		}
	
		/// <summary>
		/// Sauvegarde globale des paramêtres
		/// </summary>
		/// <param name="sqlLink">Objet de connection à la base MySql</param>
		/// <param name="noMagasin">numéro de magasin</param>
		/// <param name="noProfil">numéro de profil</param>
		/// <param name="OldParams">Jeu de paramêtre original</param>
		/// <param name="NewParams">Jeu de paramêtre à sauvegarder</param>
		/// <returns>Liste d'instructions permettant la réplication de la sauvegarde</returns>
		public Instructions InstSave(ISqlConnectionsPool sqlLink,string NoMagasin,string NoProfil,ParamsValues OldParams,ParamsValues NewParams)
		{    
			// Stays empty when sqlLink or OldParams is null, or when nothing differs.
			Instructions instructionList=new Instructions();
			IFormatProvider culture = new CultureInfo("en-GB", true);
			lock(this)
			{
				if (UseLocal)
				{
					// Every CurrentMachine value is rewritten, whether or not it changed.
					LocalParamsSave(PathToLocalParams, NewParams);
				}
				if (sqlLink != null)
				{
					if (OldParams != null)
						foreach(string valueName in NewParams.Differences(OldParams))
						{
							Param param=Set[valueName];
							if (param != null)
							{
								string value="";
								// en-GB formatting matches the culture used to parse decimals in
								// ReadParams_DatasTraitment.
								if (param.DefaultValue is decimal)
									value = ((decimal)NewParams[valueName]).ToString(culture);
								else
								{
									TypeConverter tc=TypeDescriptor.GetConverter((param.DefaultValue).GetType());	
		                            value = tc.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, NewParams[valueName]);
								}
								// Machine-level values already went to the local file above.
								if (param.SaveMethod != ParamLocation.CurrentMachine)
								{
									Fields fields=new Fields();
									fields.Add(new Field("Params_Key",valueName));
									fields.Add(new Field("Params_Value",value));
									string table="";
									// Example: CurrentSite with NoMagasin "" leaves table empty,
									// so no instruction is added for that key.
									switch (param.SaveMethod)
									{
										case ParamLocation.CurrentProfilForThisSite:
											if (NoMagasin != "" && NoProfil != "")
											{
												table="Params_Magasin_Profil";
												fields.Add(new Field("No_Profil",NoProfil));
                                                fields.Add(new Field("No_Magasin", NoMagasin));
											}
											break;
										case ParamLocation.CurrentSite:
											if (NoMagasin != "")
											{
												table="Params_Magasin";
                                                fields.Add(new Field("No_Magasin", NoMagasin));
											}
											break;
										// Any other location is handled as CurrentProfil.
										default:
										case ParamLocation.CurrentProfil:
											if (NoProfil != "")
											{
												table="Params_Profil";
												fields.Add(new Field("No_Profil",NoProfil));
											}
											break;
										case ParamLocation.CurrentBase:
											table="Params_Base";
											break;
									}
									// The instruction name suggests an insert-or-update keyed on
									// the fields added above.
									if (table != "")
										instructionList.Add(new InstInsToUpdate(table, fields));
								}
							}
						}
				}
			}
			return instructionList;
		}
	}
}
