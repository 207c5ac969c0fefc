using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LienSGBDM.Tests;
using MelnoBex;
using NetworkLayer.Comm;
using ObnoTor;
using PlugIns;
using Xunit;

namespace Rensaren.Tests
{
	/// <summary>
	/// The System menu (MasterPlugin) of the logged-in client (Poste): each entry opens its window
	/// as its menu item does. The windows' own jobs are tested by their parts (065 mailbox, 007
	/// task lists, 004 profiles and password, 070 settings and replication schema, 052 logs).
	/// </summary>
	[Collection("Poste")]
	public class MenusSystemeTests
	{
		/// <summary>Clicks the menu item of the entry that opens T; returns the window it opens.</summary>
		internal static Form Ouvrir(Type T)
		{
			Cliquer(T);
			Form Fenetre = null;
			Assert.True(Poste.Attendre(() => (Fenetre = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == T && f.Visible)) != null, 30000), T.Name + " does not open");
			return Fenetre;
		}

		/// <summary>Clicks the menu item of the entry that calls T, once the login shows it.</summary>
		internal static void Cliquer(Type T)
		{
			VBaseMenuItem Item = null;
			Assert.True(Poste.Attendre(() => (Item = Poste.Item(e => e.CallEntry == T)) != null && Item.Visible, 20000), T.Name + ": no visible menu item");
			Item.PerformClick();
		}

		internal static T Champ<T>(object Objet, string Nom)
		{
			for (Type Type = Objet.GetType(); Type != null; Type = Type.BaseType)
			{
				FieldInfo F = Type.GetField(Nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (F != null)
					return (T)F.GetValue(Objet);
			}
			throw new MissingFieldException(Objet.GetType().Name, Nom);
		}

		/// <summary>The first column's values of a list.</summary>
		internal static string[] Lignes(Listes.BListView Liste)
		{
			return Liste.Items.Cast<Listes.BListViewItem>().Select(i => Convert.ToString(i.data[0].donnee).Trim()).ToArray();
		}

		/// <summary>
		/// Each System entry opens its window; "Fenêtres actives" then lists the open windows and
		/// brings the chosen one back. A NEWMSG notice of the service pops the new-message alert.
		/// </summary>
		[Fact]
		public void LesEntreesDuSystemeOuvrentLeursFenetres()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				try
				{
					Type[] Fenetres = { typeof(IMailer.MsgReceiptBox), typeof(CronDesigner.UserCronTab), typeof(BaseSetup.Profils.ChangePassword),
						typeof(Parametrage.WinParams), typeof(Configuration.VisualRepConf), typeof(Utilitaires.ParamGroupeProfils),
						typeof(BaseSetup.ParamProfils), typeof(CronDesigner.GeneralCronTab), typeof(LogApplicatif.ListeLog) };
					foreach (Type T in Fenetres)
						Ouvrir(T);

					VMMenuItem Actives = (VMMenuItem)Poste.Item(e => e.CallEntry == typeof(Utilitaires.FenetreActive));
					typeof(MenuItem).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Actives, new object[] { EventArgs.Empty });
					Form Journal = Application.OpenForms.OfType<LogApplicatif.ListeLog>().Single();
					MenuItem Choix = Actives.MenuItems.Cast<MenuItem>().Single(i => i.Text == Journal.Text);
					Journal.WindowState = FormWindowState.Minimized;
					Choix.PerformClick();
					Assert.Equal(FormWindowState.Normal, Journal.WindowState);

					foreach (RepDaemon.RepSession Session in RepDaemon.RepSession.Sessions(Serveur.Daemon))
						if (Session.IsLogged)
							Session.Slot.TrySendPacket(VNWPacket.BuildNotice("NEWMSG", "2"));
					Assert.True(Poste.Attendre(() => Application.OpenForms.OfType<GeneralAlertWindow>().Any(a => Champ<string>(a, "_Message") == "Vous avez 2 nouveaux messages"), 20000), "no new-message alert");
				}
				finally
				{
					foreach (Type T in new[] { typeof(VForm), typeof(GeneralAlertWindow) })
						foreach (Form F in Application.OpenForms.Cast<Form>().Where(f => T.IsInstanceOfType(f) && f != Poste.Principale).ToList())
							F.Close();
					Poste.Deconnecter();
				}
			}
		}

		/// <summary>
		/// User groups: the list's create button opens 004's group record; the group named there
		/// is written to groupe_profils (in lower case, as 017 TGroupe_Profils keeps it) and listed,
		/// with the profile that the members' search chose and its "+" key added: a second group
		/// takes the same member (a profile may be in several groups).
		/// </summary>
		[Fact]
		public void UnGroupeDUtilisateursCreeEstEnregistre()
		{
			using (ServeurDeTest Serveur = new ServeurDeTest())
			{
				Poste.Connecter(Serveur);
				try
				{
					Form Liste = Ouvrir(typeof(Utilitaires.ParamGroupeProfils));
					foreach (string Nom in new[] { "Vendeurs", "Caissiers" })
					{
						Form[] Avant = Application.OpenForms.Cast<Form>().ToArray();
						Champ<Button>(Liste, "vButtonCreate").PerformClick();
						Form Fiche = null;
						Assert.True(Poste.Attendre(() => (Fiche = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !Avant.Contains(f) && f is Listes.IBrowseRecordFormTemplateContainer && f.Visible)) != null), "no group record");
						BaseSetup.ParamGroupeProfilsModif Groupe = (BaseSetup.ParamGroupeProfilsModif)((Listes.IBrowseRecordFormTemplateContainer)Fiche).GetContain();
						Champ<Control>(Groupe, "schemaTextBoxGroupName").Text = Nom;
						RenraLix.AvRechFilePlus Membre = Champ<LanveTo.AvAddList>(Groupe, "avAddListMembres").AvRechFilePlus;
						Membre.RechercheParRef("1");
						typeof(RenraLix.AvRechFilePlus).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Invoke(Membre, new object[] { new Message(), Keys.Add });
						Champ<Button>(Fiche, "vButtonOk").PerformClick();
						Assert.True(Poste.Attendre(() => Fiche.IsDisposed || !Fiche.Visible), "the group record stays open");
					}
					Assert.Equal(1L, Serveur.Sql("SELECT COUNT(*) FROM groupe_profils WHERE groupname = 'vendeurs'"));
					Assert.Equal("caissiers,vendeurs", Serveur.Sql("SELECT string_agg(gp.groupname, ',' ORDER BY gp.groupname) FROM groupe_profils_composition AS gpc JOIN groupe_profils AS gp ON (gp.no_groupe_profils = gpc.no_groupe_profils) WHERE gpc.no_profil = 1"));
					Browse.Browse Browse = Champ<Browse.Browse>(Liste, "browse");
					Assert.True(Poste.Attendre(() => Lignes(Browse).Contains("vendeurs")), "the group is not listed");
				}
				finally
				{
					foreach (VForm F in Application.OpenForms.OfType<VForm>().Where(f => f != Poste.Principale).ToList())
						F.Kill();
					Poste.Deconnecter();
				}
			}
		}
	}
}
