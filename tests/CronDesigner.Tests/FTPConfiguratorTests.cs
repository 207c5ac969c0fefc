using System;
using System.Linq;
using System.Windows.Forms;
using CronDesigner.LocalControls;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using Xunit;

namespace CronDesigner.Tests
{
	/// <summary>
	/// The FTP settings of the export tasks, tried with their "test" button against the FTP server
	/// of the tests (tests/NetworkLayer.Tests/FakeFtp.cs: password "pw", on 127.0.0.1).
	/// </summary>
	public class FTPConfiguratorTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();
		readonly FakeFtp _Ftp = new FakeFtp();

		public void Dispose()
		{
			_Ftp.Dispose();
			_Poste.Dispose();
		}

		/// <summary>
		/// Clicks the test button of a configurator showing Url, and gives the text of the message
		/// box it opens (closed at once), or null when none opens.
		/// </summary>
		string Tester(VNWURL Url)
		{
			Form Hote = new Form();
			FTPConfigurator Ftp = new FTPConfigurator();
			Hote.Controls.Add(Ftp);
			Hote.Show();
			Ftp.URL = Url;

			string Message = null;
			Timer Fermeture = new Timer();
			Fermeture.Interval = 50;
			Fermeture.Tick += delegate
			{
				Form Boite = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
				if (Boite != null)
				{
					// The box draws its text itself: it is kept in one of its fields.
					Message = string.Join(" ", Boite.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(Boite)));
					Boite.Close();
				}
			};
			Fermeture.Start();
			PosteDeTest.Trouver<Button>(Ftp, "vButtonCheck").PerformClick();
			PosteDeTest.Attendre(() => Message != null || PosteDeTest.Journal.Length > 0, 10000);
			Fermeture.Stop();
			Hote.Close();
			return Message;
		}

		[Fact]
		public void LeBoutonDeTestSeConnecteAuServeurFtp()
		{
			string Message = Tester(VNWURL.FromString("pftp://depot:pw@127.0.0.1:" + _Ftp.Port + "/photos/"));
			Assert.True(Message != null, "pas de message : " + PosteDeTest.Journal);
			Assert.Contains("le site FTP est correctement paramétré", Message);
			Assert.Contains("USER depot", _Ftp.Commands);
			Assert.Contains("PASS pw", _Ftp.Commands);
			Assert.Contains("PWD", _Ftp.Commands);
		}

		/// <summary>
		/// A refused login shows no success: the task's error is logged.
		/// </summary>
		[Fact]
		public void UnMotDePasseRefuseNeValidePasLeSite()
		{
			string Message = Tester(VNWURL.FromString("pftp://depot:faux@127.0.0.1:" + _Ftp.Port + "/"));
			Assert.Null(Message);
			Assert.Contains("530", PosteDeTest.Journal.ToString());
		}
	}
}
