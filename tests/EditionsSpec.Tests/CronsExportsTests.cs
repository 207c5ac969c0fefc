using System;
using System.Drawing;
using System.IO;
using System.Text;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using RepCommon;
using Xunit;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// The export tasks, run by the service as LAUNCHCRON runs them: the data export (CSV) and the
	/// photo export of plug-in "DataExport" (licence option DataExport), the model photo export of
	/// plug-in "EditionsSpec". Files go to the test FTP server of the NetworkLayer tests or by mail
	/// to the SMTP stand-in.
	/// </summary>
	[Collection("serveur")]
	public class CronsExportsTests : IDisposable
	{
		ServiceEditions _Service = new ServiceEditions();
		readonly FakeFtp _Ftp = new FakeFtp();

		public CronsExportsTests()
		{
			Donnees.Magasin(_Service);
		}

		public void Dispose()
		{
			_Ftp.Dispose();
			_Service.Dispose();
		}

		VNWURL Ftp()
		{
			return VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + _Ftp.Port + "/");
		}

		static string B64(string Sql)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(Sql));
		}

		/// <summary>
		/// A 200 x 100 red picture, stored as the photo table keeps it (StringSQL.ImgToSQL).
		/// </summary>
		void Photo()
		{
			using (Bitmap Img = new Bitmap(200, 100))
			{
				using (Graphics G = Graphics.FromImage(Img))
					G.Clear(Color.Red);
				_Service.Sql("INSERT INTO photo (no_photo, md5, size, data) VALUES (5, 'a', 1, '" + StringSQL.ImgToSQL(Img) + "')");
			}
		}

		static Cron.ExportCronArgs ExportDesMagasins()
		{
			Cron.ExportCronArgs Conf = new Cron.ExportCronArgs();
			Conf.Name = "export-{mag:2}.csv";
			Conf.Separateur = "59";
			Conf.ListRequet.Add(new Cron.ExportCronArgs.BlockRequet
			{
				b64SqlQueryFields = B64("m.code_magasin, m.nom"),
				b64SqlQueryJoin = B64("magasin AS m"),
				b64SqlQueryWhere = B64(""),
				b64SqlQueryNext = B64(" ORDER BY m.code_magasin")
			});
			return Conf;
		}

		/// <summary>
		/// "{mag:2}" in the name asks for one file per store: each holds the rows of its store only.
		/// </summary>
		[Fact]
		public void ExportDeposeUnCsvParMagasinSurLeFtp()
		{
			Donnees.Modele(_Service);
			Donnees.Commande(_Service);
			Donnees.Transfert(_Service);
			Cron.ExportCronArgs Conf = ExportDesMagasins();
			Conf.FTP_URL = Ftp();

			RepMessage Answer = _Service.LancerCron(typeof(Cron.Export), "DataExport", Conf.ToXml());

			Assert.True(Answer.AnswerCode == RepProtocol.OK && Answer.StrErr == "", Answer.StrErr);
			Assert.Equal("\"1\";\"Centre\"" + Environment.NewLine, Encoding.UTF8.GetString(_Ftp.Files["export-01.csv"]).TrimStart('\uFEFF'));
			Assert.Equal("\"2\";\"Sud\"" + Environment.NewLine, Encoding.UTF8.GetString(_Ftp.Files["export-02.csv"]).TrimStart('\uFEFF'));
		}

		/// <summary>
		/// The tasks of plug-in "DataExport" need the licence option DataExport: without it the
		/// service runs nothing and answers the refusal.
		/// </summary>
		[Fact]
		public void ExportRefuseeSansLOptionDeLicence()
		{
			_Service.Dispose();
			_Service = new ServiceEditions(null);
			Donnees.Magasin(_Service);
			Cron.ExportCronArgs Conf = ExportDesMagasins();
			Conf.FTP_URL = Ftp();

			RepMessage Answer = _Service.LancerCron(typeof(Cron.Export), "DataExport", Conf.ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.Contains("0x02000095", Answer.StrErr);
			Assert.Empty(_Ftp.Files);
		}

		[Fact]
		public void ExportPhotosDeposeLesPhotosRetailleesEnJpegSurLeFtp()
		{
			Photo();
			Cron.ExportPhotosCronArgs Conf = new Cron.ExportPhotosCronArgs();
			Conf.FTP_URL = Ftp();
			Conf.Width = 64;
			Conf.Height = 64;
			Conf.Strict = true;
			Conf.Filename = "photo-";
			// The configuration panel (007 ArgsExportPhotosConf) always writes the padding colour.
			Conf.HTMLColor = "#FFFFFF";

			RepMessage Answer = _Service.LancerCron(typeof(Cron.ExportPhotos), "DataExport", Conf.ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.True(Answer.StrErr.StartsWith("L'exportation des photos s'est bien déroulée. 1 photos"), Answer.StrErr);
			using (Image Jpeg = Image.FromStream(new MemoryStream(_Ftp.Files["photo-5.jpg"])))
			{
				Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, Jpeg.RawFormat.Guid);
				Assert.Equal(new Size(64, 64), Jpeg.Size);
			}
		}

		/// <summary>
		/// Each photo of a model's criterion goes out as a JPEG named after the model, its levels
		/// and its place in the sequence.
		/// </summary>
		[Fact]
		public void ExportPhotosModeleEnvoieLesPhotosDesModelesParMail()
		{
			Donnees.Modele(_Service);
			Photo();
			_Service.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'Coton')");
			_Service.Sql("INSERT INTO niveau3 (no_niveau3, libelle) VALUES (1, 'Col rond')");
			_Service.Sql("INSERT INTO niveau4 (no_niveau4, libelle) VALUES (1, 'Uni')");
			_Service.Sql("INSERT INTO sequencephoto (no_sequencephoto, nom) VALUES (1, 'TS01')");
			_Service.Sql("INSERT INTO listesequencephoto (no_photo, no_sequencephoto, index) VALUES (5, 1, 1)");
			_Service.Sql("UPDATE critmod SET no_sequencephoto = 1, no_niveau2 = 1, no_niveau3 = 1, no_niveau4 = 1 WHERE no_critmod = 1");
			Cron.ExportPhotosModeleCronArgs Conf = new Cron.ExportPhotosModeleCronArgs();
			Conf.URL = ServiceEditions.Mail();
			Conf.EmailAddress = "web@magasin.test";
			Conf.HTMLColor = "#FFFFFF";

			RepMessage Answer = _Service.LancerCron(typeof(Cron.ExportPhotosModele), "EditionsSpec", Conf.ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.True(Answer.StrErr.StartsWith("L'exportation des photos s'est bien déroulée. 1 photos"), Answer.StrErr);
			Assert.True(_Service.Smtp.Wait(1, 10000));
			using (Image Jpeg = Image.FromStream(new MemoryStream(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "TS01-Coton-1.jpg"))))
				Assert.Equal(new Size(512, 256), Jpeg.Size);
		}

		/// <summary>
		/// A criterion with none of the optional levels 2 to 4 still has its photo exported.
		/// </summary>
		[Fact]
		public void ExportPhotosModeleExporteUnCritereSansNiveauxOptionnels()
		{
			Donnees.Modele(_Service);
			Photo();
			_Service.Sql("INSERT INTO sequencephoto (no_sequencephoto, nom) VALUES (1, 'TS01')");
			_Service.Sql("INSERT INTO listesequencephoto (no_photo, no_sequencephoto, index) VALUES (5, 1, 1)");
			_Service.Sql("UPDATE critmod SET no_sequencephoto = 1 WHERE no_critmod = 1");
			Cron.ExportPhotosModeleCronArgs Conf = new Cron.ExportPhotosModeleCronArgs();
			Conf.URL = ServiceEditions.Mail();
			Conf.EmailAddress = "web@magasin.test";
			Conf.HTMLColor = "#FFFFFF";

			RepMessage Answer = _Service.LancerCron(typeof(Cron.ExportPhotosModele), "EditionsSpec", Conf.ToXml());

			Assert.True(Answer.StrErr.StartsWith("L'exportation des photos s'est bien déroulée. 1 photos"), Answer.StrErr);
		}
	}
}
