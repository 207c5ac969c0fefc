using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using TemplateObjet;
using Xunit;

namespace RepGestionBase.Tests
{
	[Collection("serveur")]
	public class ServeurTests : IDisposable
	{
		readonly BaseServeur _Base = new BaseServeur();

		public void Dispose() { _Base.Dispose(); }

		/// <summary>
		/// The farm of repdconf.xml opens the database, listens, answers the anonymous commands
		/// (profiles, discovery), refuses the login without a licence and stops cleanly.
		/// </summary>
		[Fact]
		public void LaFermeDemarreRepondEtSArrete()
		{
			_Base.Sql("INSERT INTO profil (no_profil, utilisateur, password) VALUES ('1', 'caisse', ''), ('2', 'gerant', '')");
			RepServicesFarm Farm = new RepServicesFarm(_Base.ConfFile, RensarenLogs.logs);
			Farm.Prepare();
			Thread Runner = new Thread(Farm.Run);
			Runner.Start();
			try
			{
				VNWClient Anonyme = null;
				for (int i = 0; i < 50 && Anonyme == null; i++)
				{
					try { Anonyme = new VNWClient(); Anonyme.Connect("127.0.0.1", _Base.Port, 5000); }
					catch (System.IO.IOException) { Anonyme = null; Thread.Sleep(200); }
				}
				RepMessage Profils = new RepMessage(Anonyme.SendQuery(VNWPacket.BuildQuery("profiles"), 10000));
				Assert.Equal(RepProtocol.OK, Profils.AnswerCode);
				Assert.Equal(new[] { "caisse", "gerant" }, Array.ConvertAll(Profils.StringDatas, p => SerializableXml<RepProfil>.LoadFromXML(p).CompleteName));
				Assert.Equal(RepProtocol.AccessDenied, new RepMessage(Anonyme.SendQuery(VNWPacket.BuildQuery("WRITEBASE", "<RepJob/>"), 10000)).AnswerCode);
				Anonyme.Close();

				// The client turns the refusal into error 33554491 and keeps the MagicNumber.
				OpenConfig Config = new OpenConfig();
				UEG_Exception Refus = Assert.Throws<UEG_Exception>(() => new RepStream().Open(new ProgressTraitment(), "127.0.0.1", "caisse", "secret", Config, _Base.Port));
				Assert.Equal(33554491, Refus.UError.IdErr);
				Assert.NotEqual("", Config.MagicNumber);

				using (UdpClient Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				{
					Udp.Client.ReceiveTimeout = 5000;
					byte[] Ask = Encoding.UTF8.GetBytes("ASK discover.rensaren.class.1:" + ((IPEndPoint)Udp.Client.LocalEndPoint).Port);
					for (int p = 1000; p < 1100; p++)
						Udp.Send(Ask, Ask.Length, new IPEndPoint(IPAddress.Loopback, p));
					// Other services of the machine may answer too: ours is among the answers.
					IPEndPoint From = null;
					string Answer = "";
					while (!Answer.Contains("<Port>" + _Base.Port + "</Port>"))
						Answer = Encoding.UTF8.GetString(Udp.Receive(ref From));
					Assert.StartsWith("ANSWER ", Answer);
				}
			}
			finally
			{
				Farm.Stop();
			}
			Assert.True(Runner.Join(10000));
			Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", _Base.Port));
		}
	}
}
