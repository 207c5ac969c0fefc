using System;
using RepClient.RepMessaging;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using Xunit;

namespace LienSGBDM.Tests
{
	/// <summary>
	/// The client's link as the program joins it: SGBDM.Replicateur logs in to the server started
	/// by the test, SGBDM.ListeConnexions follows the database the server hands back, writes go
	/// through ContexteFrontEnd / SGBDM.SendToReplicateur (the server's WRITEBASE) and reads
	/// through SQLReader on ListeConnexions.
	/// </summary>
	public class LiaisonTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();

		public void Dispose()
		{
			_Serveur.Dispose();
		}

		static InstructionInsert Parametre(string Cle, string Valeur)
		{
			return new InstructionInsert("params_base", new Field("params_key", Cle), new Field("params_value", Valeur));
		}

		string Lire(string Cle)
		{
			string Lu = null;
			SQLReader Lecteur = new SQLReader("SELECT params_value FROM params_base WHERE params_key = '" + Cle + "'", delegate (SQLReader Reader, SQLReaderResult Result)
			{
				if (Result.DataReader.Read())
					Lu = Result.DataReader.GetString(0);
			});
			Lecteur.Execute(new ProgressTraitment());
			return Lu;
		}

		/// <summary>
		/// After the login the pool reads the database named by the server (BaseParams) and its
		/// schema.
		/// </summary>
		[Fact]
		public void LeReplicateurSeConnecteEtLaBaseSuitLeServeur()
		{
			_Serveur.Connexion();
			Assert.True(SGBDM.Replicateur.Online);
			Assert.NotNull(SGBDM.Replicateur.CurrentRights);
			Assert.Equal(_Serveur.Url.Path, SGBDM.ListeConnexions.DbURL.Path);
			Assert.NotNull(SGBDM.ListeConnexions.BaseSchema.ReturnObject("params_base"));
		}

		/// <summary>
		/// ContexteFrontEnd sends the instructions as a WRITEBASE job; the server writes the row and
		/// SQLReader reads it back through ListeConnexions.
		/// </summary>
		[Fact]
		public void UneEcritureDuContexteSeRelitParSQLReader()
		{
			_Serveur.Connexion();
			ContexteFrontEnd Contexte = new ContexteFrontEnd(new ProgressTraitment());
			Instructions Ecriture = new Instructions();
			Ecriture.Add(Parametre("Devise", "EUR"));
			Assert.NotNull(Contexte.SendToReplicateur(Ecriture, RepPriorities.Medium, new string[0]));
			Assert.Equal("EUR", Lire("Devise"));
		}

		/// <summary>
		/// A job of an open transaction is written at Commit only; after RollBack nothing is
		/// written and Commit is refused, since no transaction is open any more.
		/// </summary>
		[Fact]
		public void LaTransactionNEcritQuAuCommit()
		{
			_Serveur.Connexion();
			ContexteFrontEnd Contexte = new ContexteFrontEnd(new ProgressTraitment());
			Contexte.Transaction();
			Contexte.SendToReplicateur(new RepJob(Parametre("A", "1")));
			Assert.Null(Lire("A"));
			Contexte.Commit();
			Assert.Equal("1", Lire("A"));

			Contexte.Transaction();
			Contexte.SendToReplicateur(new RepJob(Parametre("B", "2")));
			Contexte.RollBack();
			Assert.Null(Lire("B"));
			Assert.Throws<logger.UEG_Exception>(() => Contexte.Commit());
		}

		/// <summary>
		/// The DiffOp send marks its job ONLY_INSERTREPLACE; the server keeps the job's flags on the
		/// operation it records.
		/// </summary>
		[Fact]
		public void LEnvoiDiffOpMarqueLOperation()
		{
			_Serveur.Connexion();
			RepClient.RepMessage Reponse = SGBDM.SendToReplicateurDiffOp(new ProgressTraitment(), Parametre("Diff", "1"));
			Assert.True(RepProtocol.OK == Reponse.AnswerCode, Reponse.StrErr);
			Assert.Equal("1", Lire("Diff"));
			Assert.Equal((long)OperationFlag.ONLY_INSERTREPLACE, Convert.ToInt64(_Serveur.Sql("SELECT flag FROM operations ORDER BY pk_id DESC LIMIT 1")));
		}

		/// <summary>
		/// A write the server refuses (a table that does not exist) comes back as a RepException.
		/// </summary>
		[Fact]
		public void UnRefusDuServeurDevientUneRepException()
		{
			_Serveur.Connexion();
			ContexteFrontEnd Contexte = new ContexteFrontEnd(new ProgressTraitment());
			Instructions Ecriture = new Instructions();
			Ecriture.Add(new InstructionInsert("table_inconnue", new Field("no_table_inconnue", "1")));
			Assert.Throws<RepException>(() => Contexte.SendToReplicateur(Ecriture, RepPriorities.Medium, new string[0]));
		}

		/// <summary>
		/// "INTERCEPT ON IPSNOTICE", as the client sends it at its login (050), makes the
		/// server send that optional notice (OptionalBroadCast) to the session; before it, and
		/// after "INTERCEPT OFF", the session gets none.
		/// </summary>
		[Fact]
		public void LesNotificationsFacultativesVontAuxSessionsQuiLesOntDemandees()
		{
			_Serveur.Connexion();
			System.Collections.Concurrent.ConcurrentQueue<string> Recues = new System.Collections.Concurrent.ConcurrentQueue<string>();
			SGBDM.Replicateur.InterceptNotice("IPSNOTICE", (Source, Notice, Message) => { Recues.Enqueue(Message); return true; });
			Action<string> Diffuser = Message => _Serveur.Daemon.OptionalBroadCast(new ProgressTraitment(), "IPSNOTICE", Message, (RepCommon.Utilitaires.SessionType)0, false, false, null);

			Diffuser("(site) ERROR: avant");
			Assert.Equal(RepProtocol.OK, SGBDM.Replicateur.Send(new ProgressTraitment(), "INTERCEPT ON IPSNOTICE").AnswerCode);
			Diffuser("(site) START_PUSH commandes (0)");
			Assert.True(System.Threading.SpinWait.SpinUntil(() => Recues.Count > 0, 10000), "no notice");
			Assert.Equal(RepProtocol.OK, SGBDM.Replicateur.Send(new ProgressTraitment(), "INTERCEPT OFF IPSNOTICE").AnswerCode);
			Diffuser("(site) STOP_PUSH");
			// A command answered after the last notice: the notices sent before it have arrived.
			SGBDM.Replicateur.Send(new ProgressTraitment(), "PING");
			Assert.Equal(new[] { "(site) START_PUSH commandes (0)" }, Recues.ToArray());
		}
	}

	public class DateFromSQLTests
	{
		/// <summary>
		/// DateFromSQL reads "yyyy-mm-dd hh:mm:ss" and "yyyy-mm-dd"; anything else is refused with
		/// the text it was given.
		/// </summary>
		[Fact]
		public void DateFromSQLLitLesDeuxFormes()
		{
			Assert.Equal(new DateTime(2014, 3, 7, 15, 42, 10), SGBDM.DateFromSQL("2014-03-07 15:42:10"));
			Assert.Equal(new DateTime(2014, 3, 7), SGBDM.DateFromSQL("2014-03-07"));
			Exception Refus = Assert.Throws<Exception>(() => SGBDM.DateFromSQL("07/03/2014"));
			Assert.Contains("07/03/2014", Refus.Message);
		}
	}
}
