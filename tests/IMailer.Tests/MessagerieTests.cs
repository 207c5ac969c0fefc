using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IMailer;
using LienSGBDM;
using LienSGBDM.Tests;
using Listes;
using MelnoBex;
using ObnoTor;
using RepClient;
using RepGestionBase.Utilitaire.IMessage;
using Xunit;

namespace IMailer.Tests
{
	/// <summary>
	/// The internal messages between users, as the client opens their windows, logged in to the
	/// server started by the test: the compose window writes through the server's WRITEBASE
	/// (MetierMsg.Send), the mailbox and its reader read SGBDM.ListeConnexions. Two profiles:
	/// "caisse" (1) and "gerant" (2); the test logs in as one, then as the other, as the client
	/// does with one link to the server.
	/// </summary>
	public class MessagerieTests : IDisposable
	{
		readonly ServeurDeTest _Serveur = new ServeurDeTest();
		readonly VForm _Principale = new VForm();
		static readonly System.Text.StringBuilder _Journal = new System.Text.StringBuilder();

		static MessagerieTests()
		{
			logger.RensarenLogs.logs.NewLogError += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
			logger.RensarenLogs.logs.NewLogCritical += delegate (logger.LogEntry e) { _Journal.AppendLine(Convert.ToString(e.Ex)); };
		}

		public MessagerieTests()
		{
			_Journal.Clear();
			_Serveur.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES ('2', 'gerant', '" + JaldaNex.Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes(ServeurDeTest.MotDePasse)) + "', '')");
			// As the client does when it starts (050 formRensaren): the filters' built-in categories.
			Filters.FilterComponent.ReconstructBuildinCategories();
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
			if (MsgReceiptBox.AttachmentStatusPoller != null)
				MsgReceiptBox.AttachmentStatusPoller.Clean();
			_Serveur.Dispose();
		}

		static bool Attendre(Func<bool> Condition, int Ms = 60000)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition() && DateTime.Now < Fin)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return Condition();
		}

		static T Champ<T>(object Objet, string Nom)
		{
			for (Type Classe = Objet.GetType(); Classe != null; Classe = Classe.BaseType)
			{
				FieldInfo Info = Classe.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (Info != null)
					return (T)Info.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		/// <summary>
		/// Logs in as Utilisateur (the link of the first user is closed first), then loads the
		/// user's parameters as the client does after its login (050 formRensaren.LoadParams).
		/// </summary>
		void Connecte(string Utilisateur)
		{
			if (SGBDM.Replicateur.CurrentUser != null)
				SGBDM.Replicateur.Close();
			SGBDM.Replicateur.OpenMultiHosts(new TemplateObjet.ProgressTraitment(), "127.0.0.1:" + _Serveur.Port, Utilisateur, ServeurDeTest.MotDePasse, new OpenConfig());
			Parametre.CurrentUser.Params = new RepGestionBase.ParamStock(Parametre.Params.Set) { UseLocal = false }.Load(new TemplateObjet.ProgressTraitment(), SGBDM.Replicateur.CurrentLicence,
				SGBDM.ListeConnexions, SGBDM.Replicateur.CurrentService.NoMagasin, SGBDM.Replicateur.CurrentUser.No_Profil);
			// ...and applies them (068 PlugInfosUtils.ApplyParams): the client's SQL links, 4 by default
			// ("ParamsRepSQLLinks"). With the pool's own 1, a query of the window's thread waits for the
			// link a Browse thread holds while it Invokes that same thread.
			SGBDM.ListeConnexions.MaxConcurrentConnect = 4;
		}

		static T Ouverte<T>() where T : Form
		{
			T Fenetre = null;
			Assert.True(Attendre(() => (Fenetre = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null), typeof(T).Name + " ne s'ouvre pas " + _Journal);
			return Fenetre;
		}

		/// <summary>Writes a message from the compose window and waits for it to close.</summary>
		static void Ecrit(IMailCompose Compose, string Destinataires, string Sujet, string Texte)
		{
			Champ<VTextBox>(Compose, "vTextBoxDestinataires").Text = Destinataires;
			Champ<VTextBox>(Compose, "vTextBoxSujet").Text = Sujet;
			Champ<VTextBox>(Compose, "vTextBoxMessage").Text = Texte;
			Champ<VButton>(Compose, "vButtonEnvoyer").PerformClick();
			Assert.True(Attendre(() => Compose.IsDisposed || !Compose.Visible), "le message n'est pas envoyé " + _Journal);
		}

		/// <summary>Opens the mailbox (its boxes are counted when it is shown).</summary>
		static MsgReceiptBox Boite()
		{
			MsgReceiptBox Boite = new MsgReceiptBox();
			Boite.Show();
			Assert.True(Attendre(() => Boite.Visible));
			return Boite;
		}

		/// <summary>Selects the box Nom, then the message of index Index in it.</summary>
		static Browse.Browse Selectionne(MsgReceiptBox Boite, string Nom, int Index)
		{
			BListView Boites = Champ<BListView>(Boite, "listeBox");
			int i = Boites.Items.Cast<BListViewItem>().ToList().FindIndex(b => (string)b.data[1].donnee == Nom);
			Assert.True(i >= 0, "pas de boîte " + Nom);
			Boites.Selected = i;
			Browse.Browse Liste = Champ<Browse.Browse>(Boite, "browseListMsg");
			Assert.True(Attendre(() => Liste.Items.Count > Index), "la boîte " + Nom + " est vide " + _Journal);
			Liste.Selected = Index;
			return Liste;
		}

		int Message(string Sujet, string Destinataires)
		{
			Connecte("caisse");
			IMailCompose Compose = new IMailCompose();
			Compose.Show();
			Ecrit(Compose, Destinataires, Sujet, "Bonjour");
			return Convert.ToInt32(_Serveur.Sql("SELECT no_imessage FROM imessage WHERE subject = '" + Sujet + "'"));
		}

		/// <summary>
		/// A message's round trip: "caisse" writes to "gerant" in the compose window, with a file attached;
		/// "gerant" finds it in his mailbox as an unread message, opens it in the reader (subject,
		/// sender, recipients, attachment), which marks it read; "caisse" keeps it in his sent box.
		/// </summary>
		[Fact]
		public void UnMessageEnvoyeParUnUtilisateurEstLuParUnAutre()
		{
			string Fichier = Path.Combine(Path.GetTempPath(), "imailer-" + Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(Fichier, "article;quantite");
			try
			{
				Connecte("caisse");
				IMailCompose Compose = new IMailCompose();
				Compose.Show();
				Champ<ListePJ>(Compose, "listPJ").AddPieceJointe(MetierMsgAttachement.CreateFromFile(Fichier, "liste.txt", false));
				Ecrit(Compose, "Gerant", "Inventaire", "Comptage demain\n8 h");

				Assert.Equal("caisse", _Serveur.Sql("SELECT fromname FROM imessage WHERE subject = 'Inventaire'"));
				Assert.Equal("SENT 1", _Serveur.Sql("SELECT directory || ' ' || shown FROM imessageprofil WHERE no_profil = '1'"));
				Assert.Equal("INBOX 0", _Serveur.Sql("SELECT directory || ' ' || shown FROM imessageprofil WHERE no_profil = '2'"));

				Connecte("gerant");
				MsgReceiptBox Boite = MessagerieTests.Boite();
				Assert.True(Attendre(() => "Boîte de réception (1)" == (string)Champ<BListView>(Boite, "listeBox").Items[0].data[0].donnee), "la boîte ne compte pas le message " + _Journal);
				Browse.Browse Liste = Selectionne(Boite, "INBOX", 0);
				Assert.Equal(1, Liste.Items.Count);

				CtrlIMailReader Lecteur = Champ<CtrlIMailReader>(Boite, "ctrlIMailReader");
				Assert.True(Attendre(() => Lecteur.Email != null && Lecteur.Text == "Inventaire"), "le message ne s'ouvre pas " + _Journal);
				Assert.Equal("caisse", Lecteur.Email.SenderName);
				Assert.Equal(new[] { "gerant" }, Lecteur.Email.GetDestinataires());
				Assert.Contains("Comptage demain<br/>8 h", Lecteur.Email.HTMLMessageBody);
				Assert.Equal("liste.txt", Assert.Single(Lecteur.Email.Attachments).Name);
				Assert.True(Attendre(() => "1" == Convert.ToString(_Serveur.Sql("SELECT shown FROM imessageprofil WHERE no_profil = '2'"))), "le message n'est pas marqué lu");
				Assert.True(Attendre(() => (string)Champ<BListView>(Boite, "listeBox").Items[0].data[0].donnee == "Boîte de réception"), "le compte des non-lus ne baisse pas");

				// The attachment, complete in the base, saved from the reader's list ("Enregistrer sous...")
				// once the mailbox has read its boxes again (it reloads the message).
				Attendre(() => false, 2000);
				ListView Pieces = Champ<ListView>(Champ<ListePJ>(Lecteur, "listPJ"), "listView1");
				Assert.True(Attendre(() => Pieces.Items.Count == 1));
				Assert.Equal(AttachmentStatus.OK, Champ<AttachmentStatus>(Pieces.Items[0], "Status"));
				Pieces.Items[0].Selected = true;
				// (saved under a path of its own: the dialog opens in the folder the last file dialog of
				// this machine used, where a "liste.txt" left behind asks to be replaced)
				Repond(DialogResult.OK, Path.Combine(Path.GetTempPath(), "imailer-" + Guid.NewGuid().ToString("N") + "-liste.txt"));
				Champ<VMenuItem>(Champ<ListePJ>(Lecteur, "listPJ"), "menuItemSaveAs").PerformClick();
				string Sauve = null;
				// (the file is read once the reader has finished writing it)
				Assert.True(Attendre(() => { try { return (Sauve = Champ<string>(Pieces.Items[0], "ChosenPath")) != "" && File.Exists(Sauve) && File.ReadAllText(Sauve) == "article;quantite"; } catch (IOException) { return false; } }), "la pièce jointe n'est pas enregistrée " + _Journal);
				File.Delete(Sauve);
			}
			finally
			{
				File.Delete(Fichier);
			}
		}

		/// <summary>Accepts (or cancels) the next modal dialog as the user would.</summary>
		void Repond(DialogResult Reponse, string Fichier = null)
		{
			System.Windows.Forms.Timer Minuteur = new System.Windows.Forms.Timer { Interval = 300 };
			Minuteur.Tick += delegate
			{
				foreach (Form F in Application.OpenForms.Cast<Form>().ToArray())
					if (F != _Principale && F.Modal)
					{
						Minuteur.Stop();
						foreach (ComboBox Nom in Controles<ComboBox>(F))
							if (Fichier != null && Nom.Text == "liste.txt")
								Nom.Text = Fichier;
						Button Bouton = Reponse == DialogResult.OK ? Controles<Button>(F).FirstOrDefault(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open") : null;
						if (Bouton != null)
							Bouton.PerformClick();
						else
							F.DialogResult = Reponse;
						return;
					}
			};
			Minuteur.Start();
		}

		static System.Collections.Generic.IEnumerable<T> Controles<T>(Control Parent) where T : Control
		{
			foreach (Control C in Parent.Controls)
			{
				if (C is T)
					yield return (T)C;
				foreach (T D in Controles<T>(C))
					yield return D;
			}
		}

		/// <summary>
		/// "Déplacer" opens MoveMsgTo; the box typed there receives the message, and the mailbox
		/// then lists it as a box of the user.
		/// </summary>
		[Fact]
		public void UnMessageSeRangeDansUneBoiteDeLUtilisateur()
		{
			int No = Message("Planning", "gerant");
			Connecte("gerant");
			MsgReceiptBox Boite = MessagerieTests.Boite();
			Selectionne(Boite, "INBOX", 0);
			Champ<ToolStripButton>(Boite, "toolStripButtonMove").PerformClick();
			MoveMsgTo Deplacement = Ouverte<MoveMsgTo>();
			Champ<VTextBox>(Deplacement, "vTextBox1").Text = "Archives";
			Champ<Button>(Deplacement, "vButtonTemplate2").PerformClick();

			Assert.True(Attendre(() => "Archives" == (string)_Serveur.Sql("SELECT directory FROM imessageprofil WHERE no_profil = '2' AND no_imessage = " + No)), "le message n'est pas déplacé " + _Journal);
			Assert.Equal("SENT", _Serveur.Sql("SELECT directory FROM imessageprofil WHERE no_profil = '1'"));
			BListView Boites = Champ<BListView>(Boite, "listeBox");
			Assert.True(Attendre(() => Boites.Items.Cast<BListViewItem>().Any(b => (string)b.data[1].donnee == "Archives")), "la boîte Archives n'apparaît pas");
		}

		/// <summary>
		/// A message put in the trash is only the user's: emptying the trash (confirmed) removes
		/// it from his boxes and leaves the sender's copy.
		/// </summary>
		[Fact]
		public void LaCorbeilleVideeNeTouchePasLaCopieDeLExpediteur()
		{
			int No = Message("Promo", "gerant");
			Connecte("gerant");
			MsgReceiptBox Boite = MessagerieTests.Boite();
			Selectionne(Boite, "INBOX", 0);
			Champ<ToolStripButton>(Boite, "toolStripButtonMoveToTrash").PerformClick();
			Assert.True(Attendre(() => "TRASH" == (string)_Serveur.Sql("SELECT directory FROM imessageprofil WHERE no_profil = '2'")), "le message ne va pas à la corbeille " + _Journal);

			Repond(DialogResult.Yes);
			Champ<ToolStripButton>(Boite, "toolStripButtonEmptyTrash").PerformClick();
			Assert.True(Attendre(() => 0L == (long)_Serveur.Sql("SELECT COUNT(*) FROM imessageprofil WHERE no_profil = '2'")), "la corbeille n'est pas vidée " + _Journal);
			Assert.Equal(1L, _Serveur.Sql("SELECT COUNT(*) FROM imessageprofil WHERE no_profil = '1' AND no_imessage = " + No));
		}

		/// <summary>
		/// "Répondre" loads the message and opens the compose window addressed to its sender, the
		/// subject prefixed and the message quoted; the answer reaches the sender.
		/// </summary>
		[Fact]
		public void LaReponseVaALExpediteur()
		{
			Message("Horaires", "gerant");
			Connecte("gerant");
			MsgReceiptBox Boite = MessagerieTests.Boite();
			Selectionne(Boite, "INBOX", 0);
			Assert.True(Attendre(() => Champ<ToolStripButton>(Boite, "toolStripButtonAnswer").Enabled));
			Champ<ToolStripButton>(Boite, "toolStripButtonAnswer").PerformClick();
			IMailCompose Reponse = Ouverte<IMailCompose>();
			Assert.Equal("caisse", Champ<VTextBox>(Reponse, "vTextBoxDestinataires").Text);
			Assert.Equal("RE : Horaires", Champ<VTextBox>(Reponse, "vTextBoxSujet").Text);
			Champ<VButton>(Reponse, "vButtonEnvoyer").PerformClick();

			Assert.True(Attendre(() => 1L == (long)_Serveur.Sql("SELECT COUNT(*) FROM imessage AS m JOIN imessageprofil AS mp ON (mp.no_imessage = m.no_imessage) WHERE m.subject = 'RE : Horaires' AND mp.no_profil = '1' AND mp.directory = 'INBOX'")), "la réponse n'arrive pas " + _Journal);
			Assert.Contains("<blockquote>Bonjour</blockquote>", (string)_Serveur.Sql("SELECT message FROM imessage WHERE subject = 'RE : Horaires'"));
		}

		/// <summary>
		/// A distribution list made in its window ("Listes de diffusion") is a recipient of the
		/// compose window: each of its profiles receives the message.
		/// </summary>
		[Fact]
		public void UneListeDeDiffusionDistribueLeMessage()
		{
			_Serveur.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES ('3', 'vendeur', '', '')");
			Connecte("caisse");
			MsgReceiptBox Boite = MessagerieTests.Boite();
			Champ<ToolStripButton>(Boite, "toolStripButtonListeDiffusion").PerformClick();
			GestionListesDiffusion Listes = Ouverte<GestionListesDiffusion>();
			Champ<VTextBox>(Listes, "vTextBoxLibelle").Text = "Equipe";
			Champ<VTextBox>(Listes, "vTextBoxDestinataires").Text = "gerant;vendeur";
			Champ<VButton>(Listes, "vButtonEnregistrer").PerformClick();
			Assert.True(Attendre(() => Champ<VListBox>(Listes, "vListBoxListes").Items.Count == 1), "la liste n'est pas créée " + _Journal);
			Assert.Equal(1L, _Serveur.Sql("SELECT no_profil FROM listediffusion WHERE libelle = 'equipe'"));
			Listes.Close();

			Champ<ToolStripButton>(Boite, "toolStripButtonNew").PerformClick();
			Ecrit(Ouverte<IMailCompose>(), "equipe", "Reunion", "Lundi");
			Assert.Equal(2L, _Serveur.Sql("SELECT COUNT(*) FROM imessageprofil WHERE directory = 'INBOX' AND no_profil IN ('2', '3')"));
			Assert.Equal("gerant;vendeur", _Serveur.Sql("SELECT destinataires FROM imessage WHERE subject = 'Reunion'"));
		}

		/// <summary>
		/// A name that is neither a profile nor a list stops the sending: nothing is written and the
		/// window stays open on what was typed.
		/// </summary>
		[Fact]
		public void UnDestinataireInconnuNEnvoieRien()
		{
			Connecte("caisse");
			IMailCompose Compose = new IMailCompose();
			Compose.Show();
			Champ<VTextBox>(Compose, "vTextBoxDestinataires").Text = "gerant; personne";
			Champ<VTextBox>(Compose, "vTextBoxSujet").Text = "Perdu";
			Champ<VButton>(Compose, "vButtonEnvoyer").PerformClick();

			Assert.True(Attendre(() => _Journal.ToString().Contains("Destinataire inconnu : personne")), _Journal.ToString());
			Attendre(() => false, 300);
			Assert.True(Compose.Visible);
			Assert.Equal(0L, _Serveur.Sql("SELECT COUNT(*) FROM imessage"));
		}

		/// <summary>
		/// The address book (the control of the window Annuaire): a word typed in its box and the Tab
		/// key search the members, the profiles, the suppliers and their contacts (one UNION); each
		/// one found is written with its name (the word highlighted), phones, mails and address, a
		/// profile's being its store's (magasin joined on profil.no_magasin).
		/// </summary>
		[Fact]
		public void LAnnuaireMontreLesCoordonnees()
		{
			_Serveur.Sql("INSERT INTO pays (no_pays, pays) VALUES (1, 'france')");
			_Serveur.Sql("INSERT INTO magasin (no_magasin, nom, adresse1, code_postal, ville, no_pays) VALUES (5, 'Boutique du port', '1 quai Tabarly', '29200', 'Brest', 1)");
			_Serveur.Sql("INSERT INTO profil (no_profil, utilisateur, no_magasin, tel, email) VALUES (3, 'durand', 5, '0298', 'durand@boutique.example')");
			_Serveur.Sql("INSERT INTO membre (no_membre, nom, prenom, mail, tel1) VALUES (1, 'durand', 'paul', 'paul@durand.example', '0102')");
			_Serveur.Sql("INSERT INTO fournisseur (no_fournisseur, nom, ville, no_pays, mail_sc, tel1) VALUES (2, 'durand textile', 'Lyon', 1, 'vente@textile.example', '0472')");
			_Serveur.Sql("INSERT INTO contactfournisseur (no_contactfournisseur, nom, prenom, no_fournisseur) VALUES (3, 'martin', 'luc', 2)");
			Connecte("caisse");
			AnnuaireDeTest Annuaire = new AnnuaireDeTest { Dock = DockStyle.Fill };
			Form Fenetre = new Form();
			Fenetre.Controls.Add(Annuaire);
			Fenetre.Show();
			VTextBox Mots = Champ<VTextBox>(Annuaire, "vTextBox1");
			Mots.Text = "Durand";
			System.Windows.Forms.Message Tab = System.Windows.Forms.Message.Create(Mots.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Mots, new object[] { Tab, Keys.Tab });

			Assert.True(Attendre(() => Annuaire.Page != null && Annuaire.Page.ToString().Contains("</html>")), "pas de réponse " + _Journal);
			string Page = Annuaire.Page.ToString();
			Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(Page, "<li").Count);
			// The profile, with its store's name and address.
			Assert.Contains("Téléphone : 0298", Page);
			Assert.Contains("<span class=\"hl\">durand</span>@boutique.example", Page);
			Assert.Contains("Boutique du port<br/>\r\n1 quai Tabarly<br/>\r\n29200<br/>\r\nBrest<br/>\r\nFRANCE<br/>".Replace("\r\n", Environment.NewLine), Page);
			// The supplier and the member.
			Assert.Contains("<span class=\"hl\">DURAND</span> TEXTILE", Page);
			Assert.Contains("Téléphone : 0472", Page);
			Assert.Contains("Lyon<br/>", Page);
			Assert.Contains("<span class=\"hl\">DURAND</span> paul", Page);
			Assert.Contains("mailto:  DURAND paul &lt;paul@durand.example&gt;", Page);
			// The supplier's contact does not hold the word.
			Assert.DoesNotContain("MARTIN", Page);
		}

		/// <summary>
		/// The address book control as the window holds it; keeps the page its search writes, which
		/// Mono's WebBrowser does not keep to be read back.
		/// </summary>
		class AnnuaireDeTest : AnnuaireCtrl
		{
			public System.Text.StringBuilder Page;

			protected override void FormatAnswer(System.Text.StringBuilder Html, System.Collections.Generic.Dictionary<string, bool> Mots, System.Data.IDataReader Ligne)
			{
				Page = Html;
				base.FormatAnswer(Html, Mots, Ligne);
			}
		}
	}
}
