using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using mellaNia.TacheCron;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using RepCommon;
using Xunit;

namespace mellaNia.Tests
{
	/// <summary>
	/// The photo tasks, run by the service as LAUNCHCRON runs them: "Importation de photos"
	/// (TacheCronPhotoParDossier: the pictures of a folder, named after a model and its colour,
	/// become the photo sequence of that criterion) and "Retaillage des photos"
	/// (TacheCronPhotoReTaille: the photos larger than the maximum are shrunk).
	/// </summary>
	public class PhotosTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports();

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>Model TS01 in the colours (niveau2) bleu and rouge, criteria 1 and 2.</summary>
		void Modele()
		{
			_Service.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (1, 'ts01', 't-shirt')");
			_Service.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'bleu'), (2, 'rouge')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau2, libelle) VALUES (1, 1, 1, 'bleu'), (2, 1, 2, 'rouge')");
		}

		static Bitmap Image(int Largeur, int Hauteur, Color Couleur)
		{
			Bitmap Img = new Bitmap(Largeur, Hauteur);
			using (Graphics G = Graphics.FromImage(Img))
				G.Clear(Couleur);
			return Img;
		}

		/// <summary>
		/// Each picture named "model-colour.jpg" (FormeNom) goes into a new photo sequence of the
		/// criterion of that model and colour; a name that does not fit is reported in the journal.
		/// </summary>
		[Fact]
		public void LesPhotosDUnDossierVontAuCritereDeLeurNom()
		{
			Modele();
			using (Bitmap Img = Image(40, 30, Color.Blue))
				Img.Save(Path.Combine(_Service.Dossier, "ts01-bleu.jpg"), ImageFormat.Jpeg);
			File.WriteAllText(Path.Combine(_Service.Dossier, "lisez-moi.txt"), "rien");
			CronArgsPhotoParDossier Conf = new CronArgsPhotoParDossier();
			Conf.URL = new VNWURL();
			Conf.URL.Protocol = "file";
			Conf.URL.Path = _Service.Dossier;
			// "Modifier les photos existantes": changes to a criterion's existing photos are written
			// only with this option.
			Conf.Modifier = true;

			RepMessage Answer = _Service.LancerCron(typeof(TacheCronPhotoParDossier), Conf.ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			string Journal = Convert.ToString(_Service.Sql("SELECT string_agg(message, E'\\n' ORDER BY no_detlog) FROM detlog"));
			object Donnees = _Service.Sql("SELECT p.data FROM critmod AS c JOIN listesequencephoto AS l ON (l.no_sequencephoto = c.no_sequencephoto) JOIN photo AS p ON (p.no_photo = l.no_photo) WHERE c.no_critmod = 1");
			Assert.True(Donnees is string, Answer.StrErr + Journal);
			using (Image Photo = StringSQL.ImgFromSQL((string)Donnees))
				Assert.Equal(new Size(40, 30), Photo.Size);
			Assert.Equal(DBNull.Value, _Service.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 2"));
			Assert.Contains("Le fichier \"lisez-moi.txt\" ne correspond pas au bon format", Journal);
		}

		/// <summary>
		/// The photo stored (here a noisy PNG, which stays a PNG) is the encoded picture alone: it
		/// ends on the PNG end chunk, and its size is that of the data.
		/// </summary>
		[Fact]
		public void LaPhotoEnregistreeNeGardeQueLImage()
		{
			Modele();
			Random Bruit = new Random(1);
			using (Bitmap Img = Image(40, 30, Color.Blue))
			{
				for (int i = 0; i < 1200; i++)
					Img.SetPixel(i % 40, i / 40, Color.FromArgb(Bruit.Next(256), Bruit.Next(256), Bruit.Next(256)));
				Img.Save(Path.Combine(_Service.Dossier, "ts01-bleu.png"), ImageFormat.Png);
			}
			CronArgsPhotoParDossier Conf = new CronArgsPhotoParDossier();
			Conf.URL = new VNWURL();
			Conf.URL.Protocol = "file";
			Conf.URL.Path = _Service.Dossier;
			Conf.FormeNom = "<modele>-<niveau2>.png";

			Assert.Equal(RepProtocol.OK, _Service.LancerCron(typeof(TacheCronPhotoParDossier), Conf.ToXml()).AnswerCode);

			byte[] Octets = Convert.FromBase64String(Convert.ToString(_Service.Sql("SELECT data FROM photo")));
			Assert.Equal("AE-42-60-82", BitConverter.ToString(Octets, Octets.Length - 4));
			Assert.Equal(Octets.Length, _Service.Sql("SELECT size FROM photo"));
		}

		/// <summary>
		/// Without "Modifier les photos existantes" a criterion without photo still gets its
		/// picture, and a later run with the same picture leaves its sequence as it is.
		/// </summary>
		[Fact]
		public void UnCritereSansPhotoLaRecoitEtUnePhotoInchangeeNEstPasReecrite()
		{
			Modele();
			using (Bitmap Img = Image(40, 30, Color.Blue))
				Img.Save(Path.Combine(_Service.Dossier, "ts01-bleu.jpg"), ImageFormat.Jpeg);
			CronArgsPhotoParDossier Conf = new CronArgsPhotoParDossier();
			Conf.URL = new VNWURL();
			Conf.URL.Protocol = "file";
			Conf.URL.Path = _Service.Dossier;

			Assert.Equal(RepProtocol.OK, _Service.LancerCron(typeof(TacheCronPhotoParDossier), Conf.ToXml()).AnswerCode);
			object Sequence = _Service.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 1");
			Assert.Equal(RepProtocol.OK, _Service.LancerCron(typeof(TacheCronPhotoParDossier), Conf.ToXml()).AnswerCode);

			Assert.NotEqual(DBNull.Value, Sequence);
			Assert.Equal(Sequence, _Service.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 1"));
			Assert.Equal(1L, _Service.Sql("SELECT count(*) FROM sequencephoto"));
		}

		/// <summary>
		/// The model photos larger than TailleMax are shrunk to it on their longer side, their size
		/// and hash rewritten; the smaller ones are left as they are.
		/// </summary>
		[Fact]
		public void LesPhotosTropGrandesSontRetaillees()
		{
			Modele();
			_Service.Sql("INSERT INTO sequencephoto (no_sequencephoto, nom) VALUES (1, '')");
			using (Bitmap Grande = Image(400, 200, Color.Red))
			using (Bitmap Petite = Image(50, 50, Color.Green))
				_Service.Sql("INSERT INTO photo (no_photo, md5, size, data) VALUES (1, 'a', 1, '" + StringSQL.ImgToSQL(Grande) + "'), (2, 'b', 1, '" + StringSQL.ImgToSQL(Petite) + "')");
			_Service.Sql("INSERT INTO listesequencephoto (no_photo, no_sequencephoto, index) VALUES (1, 1, 0), (2, 1, 1)");
			_Service.Sql("UPDATE critmod SET no_sequencephoto = 1 WHERE no_critmod = 1");
			CronArgsPhotoReTaille Conf = new CronArgsPhotoReTaille();
			Conf.TailleMax = 100;
			Conf.ReTailleModele = true;

			RepMessage Answer = _Service.LancerCron(typeof(TacheCronPhotoReTaille), Conf.ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			using (Image Photo = StringSQL.ImgFromSQL(Convert.ToString(_Service.Sql("SELECT data FROM photo WHERE no_photo = 1"))))
				Assert.Equal(new Size(100, 50), Photo.Size);
			Assert.NotEqual("a", _Service.Sql("SELECT md5 FROM photo WHERE no_photo = 1"));
			Assert.Equal("b", _Service.Sql("SELECT md5 FROM photo WHERE no_photo = 2"));
			Assert.Contains("Nombre de photos traitées : 1", Convert.ToString(_Service.Sql("SELECT string_agg(message, E'\\n') FROM detlog")));
		}
	}
}
