/*
 * Runs report generation and SQL queries as progress treatments. VReporter puts a report and its
 * render culture into a Traitment. The work procedure builds the report against the shared
 * connection list, and the completion handler turns a printable result into a preview box or logs
 * an error. SQLReader is itself a Traitment: OnStartExecute adds a connection-wait step plus one
 * step per query, and OnTraitment borrows a connection, runs the queries in order through
 * TraitmentQuery, raises RawTraitement, then releases the connection in a finally. Each result
 * goes first to DatasTraitment on the working thread, then to DatasReady, either directly or
 * marshalled through the invoke control, while OnCancel aborts the command in flight.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Data;
using Microsoft.Win32;
using TemplateObjet;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using VReport;
using logger;
using JaldaNex;
namespace LienSGBDM.Impressions
{
	public class VReporter
	{
		/// <summary>
		/// Carries the report and render culture through ContextData to the work procedure, which
		/// reads them back by cast.
		/// </summary>
		private class VReporterParam
		{
			public VReport.VReport Report;
			public CultureInfo Render;
		}
		/// <summary>
		/// Titles the treatment with the report name in the current culture and lets the report add
		/// its own steps. It then appends the generation step, so that step always comes after the
		/// report's steps.
		/// </summary>
		public static DesignProgress.Traitment CreateTraitment(VReport.VReport Report)
		{
			DesignProgress.Traitment tMainTraitment = new DesignProgress.Traitment();
			tMainTraitment.Title = Report.GetName(LoadPack.CurrentCulture);
			Report.OnCreateTraitment(tMainTraitment);
			tMainTraitment.Stats.AddStep(new ProgressStep(LoadPack.Translate("Génération rapport"), LoadPack.Translate("La disposition des données est préparée et publiée..."), false));
			return tMainTraitment;
		}
		public static void BuildAndPreview(ObnoTor.VForm Parent, VReport.VReport Report, CultureInfo RenderCulture)
		{
			VReporter.VReporterParam oContextData = new VReporter.VReporterParam();
			oContextData.Render = RenderCulture;
			oContextData.Report = Report;
			DesignProgress.Traitment oMainTraitment = VReporter.CreateTraitment(Report);
			oMainTraitment.ContextData = oContextData;
			// Both handlers are attached before BeginExecute so they are in place when the
			// treatment starts.
			oMainTraitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(VReporter.render_to_preview_TraitmentProc);
			oMainTraitment.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(VReporter.render_to_preview_TraitmentComplete);
			oMainTraitment.BeginExecute(Parent);
		}
		private static void render_to_preview_TraitmentProc(ProgressTraitment Source, ProgressStats Stats)
		{
			VReporter.VReporterParam oContextData = (VReporter.VReporterParam)Source.ContextData;
			// An empty formatter array is passed, and the built result is stored in
			// ContextReturnData for the completion handler.
			Source.ContextReturnData = oContextData.Report.Build(SGBDM.ListeConnexions, Source, oContextData.Render, new VReport.Formaters.VReportFormater[0]);
		}
		/// <summary>
		/// Error and ExceptionHandled are not touched here; only a non-null result is acted on.
		/// </summary>
		private static void render_to_preview_TraitmentComplete(ProgressTraitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Source.ContextReturnData != null)
			{
				object oView = null;
				if (oView == null && Source.ContextReturnData is VReport.Formaters.PrintableFormater)
				{
					oView = VPreviewWindow.CreatePreviewBox((VReport.Formaters.PrintableFormater)Source.ContextReturnData);
				}
				// A result that is not a PrintableFormater gets no view and is logged with its
				// ToString text.
				if (oView == null)
				{
					RensarenLogs.logs.AddError(new UEG_Exception(33554588, new object[]{Source.ContextReturnData.ToString()}));
				}
			}
		}
	}
}
namespace LienSGBDM
{
	public class SQLReader : DesignProgress.Traitment, RepGestionSQL.ISqlConnectionUser
	{
		public delegate void DataReadyEventHandler(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult);
		public delegate void DataTraitmentEventHandler(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult);
		public delegate void RawTraitementEventHandler(LienSGBDM.SQLReader Reader);
		private LienSGBDM.SQLReader.DataTraitmentEventHandler _datasTraitment;
		/// <summary>
		/// The explicit accessors keep the delegates in fields, so constructors can set _datasReady
		/// directly and TraitmentQuery can null-check and invoke them.
		/// </summary>
		public event LienSGBDM.SQLReader.DataTraitmentEventHandler DatasTraitment
		{
			add
			{
				this._datasTraitment = (LienSGBDM.SQLReader.DataTraitmentEventHandler)System.Delegate.Combine(this._datasTraitment, value);
			}
			remove
			{
				this._datasTraitment = (LienSGBDM.SQLReader.DataTraitmentEventHandler)System.Delegate.Remove(this._datasTraitment, value);
			}
		}
		private LienSGBDM.SQLReader.DataReadyEventHandler _datasReady;
		public event LienSGBDM.SQLReader.DataReadyEventHandler DatasReady
		{
			add
			{
				this._datasReady = (LienSGBDM.SQLReader.DataReadyEventHandler)System.Delegate.Combine(this._datasReady, value);
			}
			remove
			{
				this._datasReady = (LienSGBDM.SQLReader.DataReadyEventHandler)System.Delegate.Remove(this._datasReady, value);
			}
		}
		private LienSGBDM.SQLReader.RawTraitementEventHandler _rawTraitement;
		public event LienSGBDM.SQLReader.RawTraitementEventHandler RawTraitement
		{
			add
			{
				this._rawTraitement = (LienSGBDM.SQLReader.RawTraitementEventHandler)System.Delegate.Combine(this._rawTraitement, value);
			}
			remove
			{
				this._rawTraitement = (LienSGBDM.SQLReader.RawTraitementEventHandler)System.Delegate.Remove(this._rawTraitement, value);
			}
		}
		private RepGestionSQL.SQLQuery[] _Queries;
		/// <summary>
		/// Set while a statement runs in TraitmentQuery and cleared in its finally, so OnCancel can
		/// abort the running statement.
		/// </summary>
		private IDbCommand _cancelableCurrentDbCommand;
		/// <summary>
		/// Non-null only while OnTraitment holds a connection borrowed from SGBDM.ListeConnexions.
		/// </summary>
		private IDbConnection _Connection;
		private static string _DefaultMainTitle;
		private static string _CacheTitleStep0;
		private static string _CacheDescStep0;
		public IDbConnection SQLConnection
		{
			get
			{
				return this._Connection;
			}
		}
		/// <summary>
		/// The getter returns a clone, so callers cannot change the stored array. The setter takes
		/// the _verrou mutex and throws while the treatment is executing. The array constructors
		/// store their argument as given, without cloning.
		/// </summary>
		public RepGestionSQL.SQLQuery[] Queries
		{
			get
			{
				return (RepGestionSQL.SQLQuery[])TemplateObjet.AutoObject.StaticClone(this._Queries);
			}
			set
			{
				try
				{
					this._verrou.WaitOne();
					if (base.Executing)
					{
						throw new System.Exception(LoadResources.LoadPack.Translate("Traitement en cours : impossible de changer les requêtes en cours d'exécution !"));
					}
					this._Queries = (RepGestionSQL.SQLQuery[])TemplateObjet.AutoObject.StaticClone(value);
				}
				finally
				{
					this._verrou.ReleaseMutex();
				}
			}
		}
		/// <summary>
		/// Replaces slot 0 without the lock or the executing check. It throws on an empty query
		/// array, such as the one the parameterless constructor makes.
		/// </summary>
		public void RawSetFirstQuery(string Query)
		{
			this._Queries[0] = new RepGestionSQL.SQLQuery(0, Query);
		}
		/// <summary>
		/// Re-translates the cached step texts through LoadPack. The static constructor calls it
		/// once, and later calls pick up the current translation.
		/// </summary>
		public static void ReloadDefaultTitles()
		{
			LienSGBDM.SQLReader._DefaultMainTitle = LoadResources.LoadPack.Translate("Collecte de données");
			LienSGBDM.SQLReader._CacheTitleStep0 = LoadResources.LoadPack.Translate("Attente connexion");
			LienSGBDM.SQLReader._CacheDescStep0 = LoadResources.LoadPack.Translate("Le programme attend une connexion de libre afin d'interroger le serveur de bases de données...");
		}
		/// <summary>
		/// With no queries, OnTraitment runs no statements and only raises RawTraitement.
		/// </summary>
		public SQLReader()
		{
			this._Queries = new RepGestionSQL.SQLQuery[0];
		}
		public SQLReader(string SqlQuery)
		{
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, SqlQuery)
			};
		}
		public SQLReader(RepGestionSQL.TypeQuery QueryType, string SqlQuery)
		{
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, QueryType, SqlQuery)
			};
		}
		public SQLReader(string SqlQuery, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, SqlQuery)
			};
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(RepGestionSQL.TypeQuery QueryType, string SqlQuery, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, QueryType, SqlQuery)
			};
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(string Title, string SqlQuery)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, SqlQuery)
			};
		}
		public SQLReader(string Title, RepGestionSQL.TypeQuery QueryType, string SqlQuery)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, QueryType, SqlQuery)
			};
		}
		public SQLReader(string Title, string SqlQuery, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, SqlQuery)
			};
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(string Title, RepGestionSQL.TypeQuery QueryType, string SqlQuery, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				new RepGestionSQL.SQLQuery(0, QueryType, SqlQuery)
			};
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(string Title, RepGestionSQL.SQLQuery Query)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				Query
			};
		}
		public SQLReader(string Title, RepGestionSQL.SQLQuery Query, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Title = Title;
			this._Queries = new RepGestionSQL.SQLQuery[]
			{
				Query
			};
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(string Title, RepGestionSQL.SQLQuery[] Queries)
		{
			this._Title = Title;
			this._Queries = Queries;
		}
		public SQLReader(string Title, RepGestionSQL.SQLQuery[] Queries, LienSGBDM.SQLReader.DataReadyEventHandler DataReadyHandler)
		{
			this._Title = Title;
			this._Queries = Queries;
			this._datasReady = DataReadyHandler;
		}
		public SQLReader(RepGestionSQL.SQLQuery[] Queries)
		{
			this._Queries = Queries;
		}
		public void TraitmentQuery(RepGestionSQL.SQLQuery Query)
		{
			this.TraitmentQuery(Query, false);
		}
		/// <summary>
		/// Runs on the invoke control's thread. A handler exception is caught and stored in
		/// _InvokeErr instead of escaping through Invoke, and a successful call resets _InvokeErr
		/// to null.
		/// </summary>
		private void _DataReady(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			System.Exception eDataReady = null;
			try
			{
				if (this._datasReady != null)
				{
					this._datasReady(Reader, SqlDataResult);
				}
			}
			catch (System.Exception e)
			{
				eDataReady = e;
			}
			this._InvokeErr = eDataReady;
		}
		/// <summary>
		/// Advances CurrentNbMade three times per query: before execution, after the first cancel
		/// check and after DatasTraitment. This matches the three units each query step gets in
		/// OnTraitment.
		/// </summary>
		public void TraitmentQuery(RepGestionSQL.SQLQuery Query, bool CutProgressWindow)
		{
			try
			{
                Stats.CurrentNbMade++;
				IDbCommand cmSql = this._Connection.CreateCommand();
				// The timeout is 10800 seconds, which is three hours.
				cmSql.CommandTimeout = 10800;
				cmSql.CommandText = Query.Query;
				this._cancelableCurrentDbCommand = cmSql; 
				SQLReaderResult rResult;
				switch (Query.Type)
				{
				case RepGestionSQL.TypeQuery.Query:
					rResult = new RepGestionSQL.SQLReaderResult(Query, cmSql.ExecuteReader());
					break;
				case RepGestionSQL.TypeQuery.Scalar:
					rResult = new RepGestionSQL.SQLReaderResult(Query, cmSql.ExecuteScalar());
					break;
				case RepGestionSQL.TypeQuery.NonQuery:
					rResult = new RepGestionSQL.SQLReaderResult(Query, cmSql.ExecuteNonQuery());
					break;
				// An unknown query type throws here, and the general catch below wraps it in a
				// UEG_Exception carrying the query text.
				default:
					throw new System.ArgumentException();
				}
				try
				{
					base.CancelCheck();
					Stats.CurrentNbMade++;
					if (this._datasTraitment != null)
					{
						this._datasTraitment(this, rResult);
					}
                    Stats.CurrentNbMade++;
					base.CancelCheck();
					if (this._datasReady != null)
					{
						if (this._InvokeCtrl == null)
						{
							this._datasReady(this, rResult);
						}
						else
						{
							// CutProgressWindow is true for the last query, so the progress
							// display is hidden there only when no RawTraitement handler will run
							// afterwards.
							if (CutProgressWindow && this._rawTraitement == null)
							{
								this._showProgress = false;
							}
							if (!this._InvokeCtrl.IsDisposed)
							{
								base.WaitControlInvoke();
								// Control.Invoke is synchronous, so the data reader stays open
								// until the DatasReady handler returns and the finally closes it.
								this._InvokeCtrl.Invoke(new LienSGBDM.SQLReader.DataReadyEventHandler(this._DataReady), new object[]
								{
									this,
									rResult
								});
							}
						}
					}
				}
				finally
				{
					// Scalar and NonQuery results have no DataReader, so only query results need
					// closing.
					if (rResult.DataReader != null)
					{
						rResult.DataReader.Close();
					}
				}
			}
			catch (CancelException cancelEx)
			{
				// Cancellation is rethrown here so the general catch does not wrap it as a query
				// error.
				throw cancelEx;
			}
			catch (System.Exception tEx)
			{
				// When the provider reports a user cancel, CancelCheck lets the base raise
				// cancellation. If it does not, the method returns quietly and skips the final
				// check.
				if (tEx is System.Data.Common.DbException && StringSQL.GetSqlCommonError((System.Data.Common.DbException)tEx) == StringSQL.SqlCommonError.UserCancel)
				{
					base.CancelCheck();
					return;
				}
				base.CancelCheck();
				// A socket-caused failure is wrapped twice: the inner code marks the network
				// error, and the outer one adds the query text like any other failure.
				if (tEx.InnerException != null && tEx.InnerException is System.Net.Sockets.SocketException)
				{
					throw new UEG_Exception(new UEG_Exception(tEx, 33554595, new object[0]), 16777231, new object[]
					{
						Query.Query
					});
				}
				throw new UEG_Exception(tEx, 16777231, new object[]
				{
					Query.Query
				});
			}
			finally
			{
				this._cancelableCurrentDbCommand = null;
			}
			base.CancelCheck();
		}
		/// <summary>
		/// Step 0 is the connection wait. Each query moves to the next step index with three units,
		/// so with two queries the steps run 0, 1, 2. The last-query flag is I == Length - 1, so
		/// with one query it is true at I = 0.
		/// </summary>
		protected override void OnTraitment()
		{
			base.Stats.ChangeToStep(0, 3);
            Stats.CurrentNbMade++;
			this._Connection = SGBDM.ListeConnexions.GetConnection(this);
			try
			{
				base.OnTraitment();
				for (int I = 0; I < this._Queries.Length; I++)
				{
					base.Stats.ChangeToStep(base.Stats.CurrentStepIndex + 1, 3);
					this.TraitmentQuery(this._Queries[I], I == this._Queries.Length - 1);
				}
				if (this._rawTraitement != null)
				{
					this._rawTraitement(this);
				}
			}
			finally
			{
				// Runs even when a query throws, so the connection always goes back to the shared
				// list once it has been obtained.
				SGBDM.ListeConnexions.Delock(this._Connection);
				this._Connection = null;
			}
		}
		/// <summary>
		/// Steps are built only when none exist yet, so steps added earlier are kept. Otherwise a
		/// wait step is added, then one step per query from its Title and Explain, which gives
		/// three steps for two queries.
		/// </summary>
		protected override void OnStartExecute()
		{
			base.OnStartExecute();
			if (base.Stats.NbSteps < 1)
			{
				base.Stats.AddStep(new ProgressStep(LienSGBDM.SQLReader._CacheTitleStep0, LienSGBDM.SQLReader._CacheDescStep0, false));
				RepGestionSQL.SQLQuery[] queries = this._Queries;
				for (int i = 0; i < queries.Length; i++)
				{
					RepGestionSQL.SQLQuery q = queries[i];
					base.Stats.AddStep(new ProgressStep(q.Title, q.Explain, false));
				}
			}
		}
		protected override void OnCancel()
		{
			base.OnCancel();
			try
			{
				// The field is copied to a local before the null check because TraitmentQuery may
				// clear it at the same time. Errors from Cancel are ignored so the cancellation
				// itself still goes through.
				IDbCommand cmm = this._cancelableCurrentDbCommand;
				if (cmm != null)
				{
					cmm.Cancel();
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Fills the cached titles before any instance builds its steps.
        /// </summary>
        static SQLReader()
		{
			LienSGBDM.SQLReader.ReloadDefaultTitles();
		}
	}
}
