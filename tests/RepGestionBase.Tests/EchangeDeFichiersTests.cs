using System;
using System.IO;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// The FILE commands, sent by 035 RepFileExchange as 050 SaveBDD (download) and RestoreBDD
	/// (upload) use it, through a RepStream logged in to the service on 127.0.0.1.
	/// </summary>
	[Collection("serveur")]
	public class EchangeDeFichiersTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		readonly RepDaemon.RepDaemon _Daemon;
		readonly RepStream _Client = new RepStream();
		readonly RepFileExchange _Echange;
		readonly string _Tmp;
		readonly byte[] _Contenu = new byte[2500];

		public EchangeDeFichiersTests()
		{
			RepConfig Config = _Base.Configs.RepServices[0];
			_Tmp = Config.TmpPath;
			File.WriteAllText(Path.Combine(Config.LicencePath, "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			_Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			_Base.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES (1, 'admin', '" + JaldaNex.Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes("secret")) + "', '')");
			_Daemon = new RepDaemon.RepDaemon(Config, _Base.Configs, _Base.ConfFile, RensarenLogs.logs);
			_Daemon.Prepare();
			_Daemon.Run();
			_Client.Open(new ProgressTraitment(), "127.0.0.1", "admin", "secret", new OpenConfig(), _Base.Port);
			// Chunks of 1 KB: the file goes in three STORE and comes back in three RETRIEVE.
			_Echange = new RepFileExchange(RensarenLogs.logs, _Client, new NetworkLayer.Utilitaires.VNWURL()) { BufferSize = 1024 };
			new Random(7).NextBytes(_Contenu);
		}

		public void Dispose()
		{
			_Client.Close();
			_Daemon.Stop();
			_Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			_Base.Dispose();
		}

		string Local(string Nom)
		{
			return Path.Combine(_Base.Dir, Nom);
		}

		/// <summary>
		/// Upload under a name (CREATE, STORE at each offset, FINALIZE), then under no name
		/// (FINALIZEUNIQUE gives the service's name); download by file:// (SIZE, RETRIEVE) and by
		/// http://me/ (HTTP, then GET /downloads/id on the service's port); DELETE.
		/// </summary>
		[Fact]
		public void LeFichierEnvoyeRevientEnTelechargementPuisEstSupprime()
		{
			File.WriteAllBytes(Local("envoi"), _Contenu);
			_Echange.Upload(new ProgressTraitment(), new[] { new RepFileExchange.ExchangeFileName(Local("envoi"), "restore-T 1.rensaren.sav") });
			Assert.Equal(_Contenu, File.ReadAllBytes(Path.Combine(_Tmp, "restore-T 1.rensaren.sav")));

			RepFileExchange.ExchangeFileName SansNom = new RepFileExchange.ExchangeFileName(Local("envoi"), "");
			_Echange.Upload(new ProgressTraitment(), new[] { SansNom });
			Assert.NotEqual("", SansNom.RemoteFilename);
			Assert.Equal(_Contenu, File.ReadAllBytes(Path.Combine(_Tmp, SansNom.RemoteFilename)));

			_Echange.Download(new ProgressTraitment(), RepFileExchange.FileProtocol + "restore-T 1.rensaren.sav", Local("retour"), false);
			Assert.Equal(_Contenu, File.ReadAllBytes(Local("retour")));
			_Echange.Download(new ProgressTraitment(), RepFileExchange.HttpFileProtocol + SansNom.RemoteFilename, Local("http"), false);
			Assert.Equal(_Contenu, File.ReadAllBytes(Local("http")));

			_Echange.DeleteRemoteFile(new ProgressTraitment(), "restore-T 1.rensaren.sav");
			Assert.False(File.Exists(Path.Combine(_Tmp, "restore-T 1.rensaren.sav")));
		}

		/// <summary>
		/// A chunk whose MD5 is not that of its data is refused (and not written); a file the
		/// service does not have cannot be downloaded.
		/// </summary>
		[Fact]
		public void UnMorceauAlterreOuUnFichierAbsentSontRefuses()
		{
			string Nom = _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery("FILE CREATE 3")).StrErr;
			RepMessage Reponse = _Client.Send(new ProgressTraitment(), VNWPacket.BuildQuery("FILE STORE \"" + Nom + "\" 0 " + JaldaNex.Md5Hash.HexaHash(new byte[] { 1, 2, 4 }) + " " + Convert.ToBase64String(new byte[] { 1, 2, 3 })));
			Assert.Equal(RepProtocol.BadFormat, Reponse.AnswerCode);
			Assert.Equal(0L, new FileInfo(Path.Combine(_Tmp, Nom)).Length);

			Assert.ThrowsAny<Exception>(() => _Echange.Download(new ProgressTraitment(), RepFileExchange.FileProtocol + "absent.rensaren.sav", Local("absent"), false));
			Assert.False(File.Exists(Local("absent")));
		}
	}
}
