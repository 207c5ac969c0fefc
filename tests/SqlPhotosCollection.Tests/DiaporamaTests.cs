using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LienSGBDM;
using LienSGBDM.Tests;
using ObnoTor;
using RepCommon;
using SqlPhotosCollection;
using SqlPhotosCollection.MiniPhoto;
using Xunit;

namespace SqlPhotosCollection.Tests
{
	/// <summary>
	/// The slideshow control as the record windows hold it (009 BlockPhoto, FSMere), logged in to
	/// the server started by the test: the photos are read from SGBDM.ListeConnexions, every write
	/// (new collection, added, replaced or deleted photo, link to the criterion or the model) goes
	/// to the server's WRITEBASE through SGBDM.SendToReplicateur.
	/// </summary>
	public class DiaporamaTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly VForm _Principale = new VForm();
		static readonly System.Text.StringBuilder _Journal = new System.Text.StringBuilder();

		static DiaporamaTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public DiaporamaTests()
		{
			_Journal.Clear();
			_Serveur.Connexion();
			_Principale.Show();
			WindowsManager.Manager.SetMainWindow(_Principale);
			Attendre(() => _Principale.IsHandleCreated);
		}

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				if (f != _Principale)
					f.Dispose();
			_Principale.Kill();
			Attendre(() => false, 50);
			_Serveur.Dispose();
		}

		static bool Attendre(Func<bool> Condition, int Ms = 20000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		static Bitmap Image(int Largeur, int Hauteur, Color Couleur)
		{
			Bitmap b = new Bitmap(Largeur, Hauteur);
			using (Graphics g = Graphics.FromImage(b))
				g.Clear(Couleur);
			return b;
		}

		/// <summary>A collection in the base: sequencephoto no, photos (no_photo, image) in order.</summary>
		void Collection(long No, string Nom, params Tuple<long, Bitmap>[] Photos)
		{
			_Serveur.Sql(string.Format("INSERT INTO sequencephoto (no_sequencephoto, nom) VALUES ({0}, '{1}')", No, Nom));
			int Index = 0;
			foreach (Tuple<long, Bitmap> P in Photos)
			{
				_Serveur.Sql(string.Format("INSERT INTO photo (no_photo, md5, data) VALUES ({0}, 'md5-{0}', '{1}')", P.Item1, StringSQL.ImgToSQL(P.Item2)));
				_Serveur.Sql(string.Format("INSERT INTO listesequencephoto (no_photo, no_sequencephoto, index) VALUES ({0}, {1}, {2})", P.Item1, No, Index++));
			}
		}

		/// <summary>The control on a shown window, as a record window holds it.</summary>
		T Montre<T>(T Diapo) where T : Diaporama
		{
			VForm Fenetre = new VForm();
			Diapo.Modifiable = DiaporamaModifiableState.Always;
			Diapo.Dock = DockStyle.Fill;
			Fenetre.Controls.Add(Diapo);
			Fenetre.Show();
			Assert.True(Attendre(() => Fenetre.Visible));
			return Diapo;
		}

		/// <summary>Gives the collection number to the control and waits for its load.</summary>
		static void Charge(Diaporama Diapo, long No)
		{
			bool Charge = false;
			Diapo.DiaporamaLoaded += delegate { Charge = true; };
			Diapo.NoDiaporama = No;
			Assert.True(Attendre(() => Charge), "le diaporama ne se charge pas " + _Journal);
		}

		/// <summary>
		/// The load job: a collection put in the base is read by the control, in its
		/// order, with its name as title; the slideshow then moves to the next photo by itself.
		/// </summary>
		[Fact]
		public void UnDiaporamaChargeSesPhotosDeLaBase()
		{
			Collection(5, "vacances", Tuple.Create(11L, Image(40, 30, Color.Red)), Tuple.Create(12L, Image(20, 10, Color.Blue)));
			Diaporama Diapo = Montre(new Diaporama());
			Charge(Diapo, 5);

			Assert.Equal(2, Diapo.Length);
			Assert.Equal("vacances", Diapo.TitleDiaporama);
			Assert.Equal(new long[] { 11, 12 }, Diapo.PhotosCollection.Cast<SqlPhoto>().Select(p => p.PhotoID).ToArray());
			Assert.Equal(new Size(40, 30), Diapo.CurrentImage.Size);
			Assert.True(Attendre(() => Diapo.PhotoIndex == 1), "le diaporama ne défile pas");
			Assert.Equal(new Size(20, 10), Diapo.CurrentImage.Size);
		}

		/// <summary>
		/// A photo dropped on an empty slideshow of a criterion (DiaporamaModele) creates the
		/// collection with it, and the same WRITEBASE links the new collection to the criterion.
		/// </summary>
		[Fact]
		public void UnePhotoCreeLeDiaporamaLieAuCritere()
		{
			_Serveur.Sql("INSERT INTO modele (no_modele) VALUES (9); INSERT INTO critmod (no_critmod, no_modele) VALUES (3, 9), (4, 9)");
			DiaporamaModele Diapo = Montre(new DiaporamaModele());
			Diapo.PhotoModele = false;
			Diapo.SetReference("3");
			bool Lie = false;
			Diapo.DiaporamaBinded += delegate { Lie = true; };
			Diapo.SavePhotoAsync(Image(40, 30, Color.Green), null);
			Assert.True(Attendre(() => Lie), "le diaporama n'est pas créé " + _Journal);

			long No = Diapo.NoDiaporama;
			Assert.True(No > 0);
			Assert.Equal("diaporama", _Serveur.Sql("SELECT nom FROM sequencephoto WHERE no_sequencephoto = " + No));
			Assert.Equal(1L, _Serveur.Sql("SELECT COUNT(*) FROM listesequencephoto AS l JOIN photo AS p ON (p.no_photo = l.no_photo) WHERE l.no_sequencephoto = " + No));
			Assert.Equal(No, _Serveur.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 3"));
			Assert.Equal(DBNull.Value, _Serveur.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 4"));
			Assert.Equal(1, Diapo.Length);
		}

		/// <summary>
		/// With "Photo identique pour tous les critères" the new collection is linked to every
		/// criterion of the model (GestionBase.Update.SequencePhotoModele).
		/// </summary>
		[Fact]
		public void LaPhotoDuModeleVaATousSesCriteres()
		{
			_Serveur.Sql("INSERT INTO modele (no_modele) VALUES (9), (10); INSERT INTO critmod (no_critmod, no_modele) VALUES (3, 9), (4, 9), (5, 10)");
			DiaporamaModele Diapo = Montre(new DiaporamaModele());
			Diapo.PhotoModele = true;
			Diapo.SetReference("3");
			bool Lie = false;
			Diapo.DiaporamaBinded += delegate { Lie = true; };
			Diapo.SavePhotoAsync(Image(40, 30, Color.Green), null);
			Assert.True(Attendre(() => Lie), "le diaporama n'est pas créé " + _Journal);

			Assert.Equal(2L, _Serveur.Sql("SELECT COUNT(*) FROM critmod WHERE no_sequencephoto = " + Diapo.NoDiaporama));
			Assert.Equal(DBNull.Value, _Serveur.Sql("SELECT no_sequencephoto FROM critmod WHERE no_critmod = 5"));
		}

		/// <summary>A photo added to a loaded collection takes the next index and is shown.</summary>
		[Fact]
		public void UnePhotoAjouteeSePlaceEnFin()
		{
			Collection(5, "vacances", Tuple.Create(11L, Image(40, 30, Color.Red)));
			Diaporama Diapo = Montre(new Diaporama());
			Charge(Diapo, 5);
			Diapo.SavePhotoAsync(Image(20, 10, Color.Blue), null);

			Assert.True(Attendre(() => Diapo.Length == 2 && Diapo.PhotoIndex == 1), "la photo n'est pas ajoutée " + _Journal);
			Assert.Equal(2L, _Serveur.Sql("SELECT COUNT(*) FROM listesequencephoto WHERE no_sequencephoto = 5"));
			Assert.Equal(1, _Serveur.Sql("SELECT l.index FROM listesequencephoto AS l WHERE l.no_sequencephoto = 5 AND l.no_photo <> 11"));
			Assert.Equal(new Size(20, 10), Diapo.CurrentImage.Size);
		}

		/// <summary>
		/// A slideshow of one photo replaces it: the same photo row gets the new picture.
		/// </summary>
		[Fact]
		public void RemplacerUnePhotoGardeSonNumero()
		{
			Collection(5, "logo", Tuple.Create(11L, Image(40, 30, Color.Red)));
			Diaporama Diapo = Montre(new Diaporama());
			Diapo.OnePictureOnly = true;
			Charge(Diapo, 5);
			Diapo.SavePhotoAsync(Image(20, 10, Color.Blue), Diapo.PhotosCollection[0]);

			Assert.True(Attendre(() => "md5-11" != (string)_Serveur.Sql("SELECT md5 FROM photo WHERE no_photo = 11")), "la photo n'est pas remplacée " + _Journal);
			Assert.Equal(new Size(20, 10), StringSQL.ImgFromSQL((string)_Serveur.Sql("SELECT data FROM photo WHERE no_photo = 11")).Size);
			Assert.Equal(1, Diapo.Length);
			Assert.True(Attendre(() => Diapo.CurrentImage.Size == new Size(20, 10)));
		}

		/// <summary>
		/// "Supprimer la photo du diaporama" of the context menu, confirmed: the photo under the
		/// cursor when the menu opened is deleted and the collection is read again.
		/// </summary>
		[Fact]
		public void LeMenuSupprimeLaPhotoAffichee()
		{
			Collection(5, "vacances", Tuple.Create(11L, Image(40, 30, Color.Red)), Tuple.Create(12L, Image(20, 10, Color.Blue)));
			Diaporama Diapo = Montre(new Diaporama());
			Charge(Diapo, 5);
			ContextMenu Menu = Diapo.ContextMenu;
			typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Menu, new object[] { EventArgs.Empty });
			MenuItem Supprimer = Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "Supprimer la photo du diaporama");
			Assert.True(Supprimer.Enabled && Supprimer.Visible);

			Repond(DialogResult.Yes);
			Supprimer.PerformClick();

			Assert.True(Attendre(() => 0L == (long)_Serveur.Sql("SELECT COUNT(*) FROM photo WHERE no_photo = 11")), "la photo n'est pas supprimée " + _Journal);
			Assert.True(Attendre(() => Diapo.Length == 1 && Diapo.PhotosCollection[0].PhotoID == 12));
		}

		/// <summary>Answers the next message box as the user would.</summary>
		void Repond(DialogResult Reponse)
		{
			System.Windows.Forms.Timer Minuteur = new System.Windows.Forms.Timer { Interval = 200 };
			Minuteur.Tick += delegate
			{
				foreach (Form F in Application.OpenForms.Cast<Form>().ToArray())
					if (F != _Principale && F.Modal)
					{
						Minuteur.Stop();
						F.DialogResult = Reponse;
						return;
					}
			};
			Minuteur.Start();
		}

		/// <summary>
		/// A double click opens the shown photo in the zoom window, scaled to it.
		/// </summary>
		[Fact]
		public void LeDoubleClicOuvreLeZoom()
		{
			Collection(5, "vacances", Tuple.Create(11L, Image(40, 30, Color.Red)));
			Diaporama Diapo = Montre(new Diaporama());
			Charge(Diapo, 5);
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Diapo, new object[] { EventArgs.Empty });

			Form Zoom = null;
			Assert.True(Attendre(() => (Zoom = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "PhotoZoomForm")) != null && Zoom.Visible));
			PictureBox Cadre = Zoom.Controls.OfType<PictureBox>().Single();
			Assert.True(Attendre(() => Cadre.Image != null));
			Assert.Equal(Cadre.Size, Cadre.Image.Size);
		}

		/// <summary>
		/// The thumbnail window follows the criterion chosen (MiniPhoto.ChangePhotos): it shows
		/// that criterion's collection under the title of its model and levels.
		/// </summary>
		[Fact]
		public void LesMiniaturesMontrentLeDiaporamaDuCritere()
		{
			Collection(5, "vacances", Tuple.Create(11L, Image(40, 30, Color.Red)));
			_Serveur.Sql("INSERT INTO modele (no_modele, code_modele) VALUES (9, 'M01')");
			_Serveur.Sql("INSERT INTO niveau1 (no_niveau1, libelle) VALUES (1, 'rouge')");
			_Serveur.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (2, 'xl')");
			_Serveur.Sql("INSERT INTO niveau3 (no_niveau3, libelle) VALUES (3, 'coton')");
			_Serveur.Sql("INSERT INTO niveau4 (no_niveau4, libelle) VALUES (4, 'ete')");
			_Serveur.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau1, no_niveau2, no_niveau3, no_niveau4, no_sequencephoto) VALUES (3, 9, 1, 2, 3, 4, 5)");
			MiniPhoto.MiniPhoto.ChangePhotos("3");
			MiniPhoto.MiniPhoto Fenetre = new MiniPhoto.MiniPhoto();
			Fenetre.Show();
			DiaporamaModele Diapo = Fenetre.Controls.OfType<DiaporamaModele>().Single();

			Assert.True(Attendre(() => Diapo.NoDiaporama == 5 && Diapo.Length == 1), "les miniatures ne se chargent pas " + _Journal);
			Assert.Equal("Modèle M01 - rouge xl coton ete", Diapo.TitleDiaporamaByDefault);
			Assert.Equal("3", Diapo.PhotosCollection.No_Reference);
		}
	}
}
