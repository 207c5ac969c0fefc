/*
 * Scheduled export that runs configured SQL blocks, writes their rows as delimited text files, and
 * sends the files by FTP or mail. When the configured file name holds "{mag:", one file is
 * produced per store returned by the filtered store query. Otherwise a single pass runs with no
 * store restriction. The separator is normalised at the start of Run. The Encapsulate and Format
 * helpers quote and escape each cell according to TypeEncapsulation. Temporary files are deleted
 * in a finally block after sending, whether or not it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Filters;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using VReport.Configuration;
using VReport.Formaters;
using VReport.Constantes;
using RepCommon;
using System.IO;
using System.Globalization;
namespace EditionsSpec.Cron
{
	public class Export : CronTacheWithArgs<ExportCronArgs>
	{
		/// <summary>
		/// Escapes a cell's text by doubling each encapsulator character inside it. For example,
		/// with a double-quote encapsulator the value a"b becomes a""b. In Auto mode only strings
		/// are escaped; in Never mode nothing is.
		/// </summary>
		private string Format(object Data)
		{
			switch (this._Configuration.TypeEncapsulation)
			{
				case ExportTypeEncapsulationChamps.Auto:
					if (Data is string)
						return Convert.ToString(Data, CultureInfo.InvariantCulture).Replace(this._Configuration.Encapsulateur.ToString(), this._Configuration.Encapsulateur.ToString() + this._Configuration.Encapsulateur.ToString());
					else
						return Convert.ToString(Data, CultureInfo.InvariantCulture);
				case ExportTypeEncapsulationChamps.Always:
					return Convert.ToString(Data, CultureInfo.InvariantCulture).Replace(this._Configuration.Encapsulateur.ToString(), this._Configuration.Encapsulateur.ToString() + this._Configuration.Encapsulateur.ToString());
				case ExportTypeEncapsulationChamps.Never:
					return Convert.ToString(Data, CultureInfo.InvariantCulture);
				default:
					throw new NotSupportedException(LoadResources.LoadPack.StringFormat("La méthode d'encapsulation «{0}» n'est pas gérée par le système !", this._Configuration.TypeEncapsulation));
			}
		}
		/// <summary>
		/// Wraps the escaped text in encapsulators. With a double-quote encapsulator and Auto mode,
		/// the string a"b is written as "a""b", while a number is written bare in invariant
		/// culture.
		/// </summary>
		private string Encapsulate(object Data)
		{
			switch (this._Configuration.TypeEncapsulation)
			{
				case ExportTypeEncapsulationChamps.Auto:
					if (Data is string)
						return this._Configuration.Encapsulateur + this.Format(Data) + this._Configuration.Encapsulateur;
					else
						return this.Format(Data);
				case ExportTypeEncapsulationChamps.Always:
					return this._Configuration.Encapsulateur + this.Format(Data) + this._Configuration.Encapsulateur;
				case ExportTypeEncapsulationChamps.Never:
					return this.Format(Data);
				default:
					throw new NotSupportedException(LoadResources.LoadPack.StringFormat("La méthode d'encapsulation «{0}» n'est pas gérée par le système !", this._Configuration.TypeEncapsulation));
			}
		}

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
		{
			// A numeric separator is read as a character code, so "59" becomes ";". Text that
			// fails to parse throws, and the empty catch then keeps it unchanged; "tab", in any
			// case, is turned into a tab character.
			this._Configuration.Separateur = this._Configuration.Separateur.Trim();
			try
			{
				int Test = Convert.ToInt16(this._Configuration.Separateur);
				this._Configuration.Separateur = ((char)Test).ToString();
			}
			catch
			{
			}
			if (this._Configuration.Separateur.ToLower() == "tab")
				this._Configuration.Separateur = '\t'.ToString();
			OutArgs.IsError = false;
			OutArgs.Message = "";
			try
			{
				Encoding TextEncoding = null;
				switch (this._Configuration.Encodage)
				{
					case ExportEncodage.UTF8:
						TextEncoding = System.Text.Encoding.UTF8;
						break;
					case ExportEncodage.ANSI:
						TextEncoding = System.Text.Encoding.Default;
						break;
					case ExportEncodage.ASCII:
						TextEncoding = System.Text.Encoding.ASCII;
						break;
					case ExportEncodage.UTF16:
						TextEncoding = System.Text.Encoding.Unicode;
						break;
					case ExportEncodage.UTF32:
						TextEncoding = System.Text.Encoding.UTF32;
						break;
					case ExportEncodage.UTF7:
						TextEncoding = System.Text.Encoding.UTF7;
						break;
					default:
						throw new NotSupportedException(LoadResources.LoadPack.StringFormat("L'encodage «{0}» n'est pas géré par ce système d'exportation!", this._Configuration.Encodage));
				}
				string XMLFilters = this.LoadFilters(CronTraitment, SqlConnection);
				UserFilterComponent Filter = new UserFilterComponent(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), Environment.UserParams, XMLFilters);

				Dictionary<string, int> OutMagasin = null;
				// The store list is needed only when the file name template refers to stores; the
				// test is case-insensitive.
				if (this._Configuration.Name.ToLower().IndexOf("{mag:") >= 0)
				{
					string MagasinQuery = "SELECT m.no_magasin, m.code_magasin FROM magasin AS m";
					Filter.FilterQuery(MagasinQuery);
					Filter.XMLFilter = this._Configuration.Filters;
					// The configured filters are loaded after the filter is prepared against the
					// store query. Their SQL becomes the WHERE clause, so the list holds only the
					// stores those filters allow.
					if (Filter.SQLFilter != "")
						MagasinQuery += " WHERE " + Filter.SQLFilter;
					SQLDirectReader readmagasin = new SQLDirectReader(SqlConnection, MagasinQuery);
					readmagasin.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readmagasin_DatasTraitment);
					readmagasin.Execute(CronTraitment);
					OutMagasin = (Dictionary<string, int>)readmagasin.ContextReturnData;
				}

				// With no store template, or no store found, a single empty key is added so the
				// loop below runs exactly once with no store restriction and file index 0.
				if (OutMagasin == null)
					OutMagasin = new Dictionary<string, int>();
				if (OutMagasin.Count == 0)
				{
					OutMagasin.Add(string.Empty, 0);
				}
				Filter.XMLFilter = this._Configuration.Filters;
				List<string> TempFilenames = new List<string>();
				List<string> MailFilenames = new List<string>();
				try
				{
					foreach (string CurrentMag in OutMagasin.Keys)
					{
						if (CurrentMag != "")
						{
							// The filter object is shared across iterations, so each pass first
							// excludes every store and then includes only the current one.
							Filter.ExcludeAll("Magasin");
							Filter.Include("Magasin", CurrentMag);
						}

						string Query = "";
						if (this._Configuration.ListRequet.Count >= 1)
						{
							int Index = 0;
							foreach (ExportCronArgs.BlockRequet blk in this._Configuration.ListRequet)
							{
								Index++;
								// Each block's field list, join text, WHERE text and trailing text
								// are stored as base64-encoded UTF-8 and decoded here.
								string SubQuery = "SELECT " +
									Encoding.UTF8.GetString(Convert.FromBase64String(blk.b64SqlQueryFields)) +
									" FROM " +
									Encoding.UTF8.GetString(Convert.FromBase64String(blk.b64SqlQueryJoin));
								Filter.FilterQuery(SubQuery);

								string WhereQuery = Encoding.UTF8.GetString(Convert.FromBase64String(blk.b64SqlQueryWhere));
								// When both the block's own WHERE and the filter SQL are present,
								// they are joined as (block) AND (filter). When only one is
								// present, it is used alone.
								if (Filter.SQLFilter != "")
									if (WhereQuery != "")
										WhereQuery = "(" + WhereQuery + ") AND (" + Filter.SQLFilter + ")";
									else
										WhereQuery = Filter.SQLFilter;
								if (WhereQuery != "")
									SubQuery += " WHERE " + WhereQuery;

								SubQuery += (Encoding.UTF8.GetString(Convert.FromBase64String(blk.b64SqlQueryNext)));
								// The description of the block's Ensemble value is inserted
								// between consecutive blocks only, never after the last. Two
								// blocks therefore give "block1 <op> block2".
								if (Index != this._Configuration.ListRequet.Count)
								{
									SubQuery += string.Format(" \n{0} \n", EnumDescription.ReturnDescription(blk.Ensemble));
								}
								Query += (SubQuery);
							}
						}
						else
							throw new logger.UEG_Exception(16777333);
						{
							// The union suffix applies only when there are at least two blocks and
							// a suffix is configured; the combined query is then parenthesised
							// before it is appended.
							if (this._Configuration.ListRequet.Count > 1 && this._Configuration.b64SqlQueryUnion != "")
							{
								Query = string.Format("({0}) {1}",
									Query,
									Encoding.UTF8.GetString(Convert.FromBase64String(this._Configuration.b64SqlQueryUnion)));
							}

							if (this._Configuration.UseDate)
							{
								// Every <date> placeholder in all blocks is replaced with the
								// configured date, or with today's date when UseDate is off.
								Query = Query.Replace("<date>", StringSQL.FormatSQLDate(this._Configuration.Date));
							}
							else
							{
								Query = Query.Replace("<date>", StringSQL.FormatSQLDate(DateTime.Today));
							}

							string TempFilename = ((NetworkLayer.Comm.VNWDaemon)Environment.Daemon).GetNewTmpFilename();
							// The name is recorded before the file is written, so the finally
							// block deletes it even if the query or the write fails.
							TempFilenames.Add(TempFilename);
							using (StreamWriter flux = new StreamWriter(TempFilename, false, TextEncoding))
							{
								SQLDirectReader readdata = new SQLDirectReader(SqlConnection, Query);
								readdata.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
								{
									// The progress step is reset for each result set the reader
									// hands over, and the counter advances once per result set
									// rather than once per row.
									CronTraitment.Stats.ChangeToStep(0, 3);
									CronTraitment.Stats.CurrentNbMade++;
									while (SqlDataResult.DataReader.Read())
									{
										Reader.CancelCheck();
										object[] Data = new object[SqlDataResult.DataReader.FieldCount];
										SqlDataResult.DataReader.GetValues(Data);
										StringBuilder Line = new StringBuilder();
										foreach (object cell in Data)
										{
											// A cell equal to "%nil%" ends the line there, so it
											// and the cells after it are left out while the
											// earlier cells are still written.
											if (cell is string && (string)cell == "%nil%")
												break;
											if (Line.Length != 0)
												Line.Append(this._Configuration.Separateur);
											Line.Append(this.Encapsulate(cell));
										}

										flux.WriteLine(Line.ToString());
									}
								});
								readdata.Execute(CronTraitment);
								// The optional EOF marker is written after all rows and before the
								// file is closed.
								if (this._Configuration.OptionEOF)
									flux.WriteLine("EOF");
							}
						}
						// The mail name comes from the store's integer value; it is added in the
						// same order as TempFilenames so the two arrays passed to SendFiles stay
						// paired.
						MailFilenames.Add(this._Configuration.FileName(OutMagasin[CurrentMag]));
					}

					StringBuilder Body = new StringBuilder();
					Body.AppendLine("<p class=\"hello\">");
					Body.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
					Body.AppendLine("</p>");
					Body.AppendLine("<p>");
					Body.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadResources.LoadPack.ProductName));
					Body.AppendLine("</p>");
					Body.AppendLine("<p>");
					Body.AppendLine(LoadResources.LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
					Body.AppendLine("</p>");
					Body.AppendLine("<p class=\"sign\">");
					Body.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
					Body.AppendLine("</p>");

					// Query and file work ends at 33 on a 0–100 scale, and upload progress fills
					// the remaining two thirds. For example, an upload at 50 percent shows 33 + 33
					// = 66, and at 100 percent it shows 100.
					CronTraitment.Stats.ChangeToStep(0, 100, 33);
					this.UploadProgress += new UploadProgressEventHandler(delegate(CronTache Tache, UploadProgressEventArgs Args)
					{
						CronTraitment.Stats.CurrentNbMade = 33 + Convert.ToInt32((2.0 / 3.0) * Args.PercentProgress);
					});
					string FinalSubject = this._Configuration.EmailSubject;
					// An empty configured subject falls back to a translated default.
					if (FinalSubject == string.Empty)
					{
						FinalSubject = LoadResources.LoadPack.Translate("Exportation de données Rensaren terminée");
					}
					base.SendFiles(CronTraitment, SqlConnection, this._Configuration.FTP_URL, this._Configuration.EmailAddress, NoProfil, string.Empty, FinalSubject, Body.ToString(), TempFilenames.ToArray(), MailFilenames.ToArray(), true, this._Configuration.Compression);
				}
				finally
				{
					foreach (string s in TempFilenames)
					{
						File.Delete(s);
					}
				}
			}
			catch (Exception err)
			{
				// Every failure in the export, including unsupported encodings and encapsulation
				// modes, is rethrown under one translated message with the original as the inner
				// exception.
				throw new Exception(LoadResources.LoadPack.Translate("Erreur lors du calcul de l'exportation..."), err);
			}
		}


		/// <summary>
		/// Builds the store map from column 0 as the key and column 1 as the integer value.
		/// Dictionary.Add throws on a repeated key. The map is handed back through
		/// ContextReturnData, which Run reads after Execute.
		/// </summary>
		private void readmagasin_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<string, int> Mags = new Dictionary<string, int>();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				Mags.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetInt32(1));
			}
			Reader.ContextReturnData = Mags;
		}
	}
}
