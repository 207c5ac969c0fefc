using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using Listes;
using MelnoBex;
using Parametrage;
using Parametrage.Controls;
using Parametrage.Tests;
using PlugIns;
using Xunit;

namespace quaveZa.Tests
{
	/// <summary>
	/// The plug-in in the logged-in client: its sales settings in the settings window, applied to
	/// ParamVente.OptionVente, and its cron task offered as the licence and the rights allow.
	/// </summary>
	[Collection("serveur")]
	public class ReglagesTests : IDisposable
	{
		readonly Poste _Poste = new Poste();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		/// <summary>
		/// The sales settings: the settings window (System|Settings) shows the plug-in's page
		/// "Gestion des ventes / Options de ventes" (with its group "Gestion du maximum de remise"); the discount check ticked and its
		/// maximum set to 30 are saved for the profile by the server and, once the window is
		/// validated, applied to the till's options (PlugInfos.ApplyParams through
		/// PluginManager.ApplyOptions).
		/// </summary>
		[Fact]
		public void LesReglagesDesVentesSontAppliquesAuxOptionsDeVente()
		{
			Assert.False(ParamVente.OptionVente.BP100Remise);
			WinParams Fenetre = _Poste.Session.Ouvrir<WinParams>();
			ParamsUsers Params = Session.Champ<ParamsUsers>(Fenetre, "ParamsUsers");
			ListView Categories = Session.Champ<ListView>(Params, "listViewMainCategory");
			Assert.True(Session.Attendre(() => Categories.Items.Count > 0), "aucune catégorie " + Session.Journal);
			Categories.Items.Cast<ListViewItem>().First(i => i.Text == "Gestion des ventes").Selected = true;
			ListeAvecBouton Groupes = Session.Champ<ListeAvecBouton>(Params, "listeGroupeParams");
			int Groupe = -1;
			Assert.True(Session.Attendre(() => (Groupe = Enumerable.Range(0, Groupes.Items.Count).Where(i => Convert.ToString(Groupes.Items[i].data[0].Donnee) == "Options de ventes").DefaultIfEmpty(-1).First()) >= 0), "pas de groupe " + Session.Journal);
			Groupes.Selected = Groupe;
			VPanel Page = Session.Champ<VPanel>(Params, "vPanelMain");
			Control Controle = null, Maximum = null;
			Assert.True(Session.Attendre(() => (Controle = Parametre(Page, "iparamsp100remise")) != null && (Maximum = Parametre(Page, "paramsp100remise")) != null), "les paramètres ne sont pas sur la page " + Session.Journal);

			((CheckBox)Controle).Checked = true;
			Tous(Maximum).OfType<VNumericUpDown>().Single().Value = 30;
			((Button)Fenetre.Controls.Find("vButtonTemplateOk", true)[0]).PerformClick();
			Assert.True(Session.Attendre(() => Fenetre.IsDisposed || !Fenetre.Visible), "la fenêtre ne se ferme pas " + Session.Journal);

			Assert.Equal("30", _Poste.Sql("SELECT params_value FROM params_profil WHERE params_key = 'paramsp100remise'"));
			Assert.True(ParamVente.OptionVente.BP100Remise, Session.Journal.ToString());
			Assert.Equal(30, ParamVente.OptionVente.P100Remise);
		}

		/// <summary>
		/// The plug-in found by the client's scan: its cron task "Contrôle des ventes" is offered
		/// in the task lists (007 CronTabRecord lists the entries of PluginManager.CronTasks that
		/// the licence and the user's rights allow) behind the login with the test's licence and
		/// the right Admin_TacheCron_Write; hidden with no licence, and without that right.
		/// </summary>
		[Fact]
		public void LaTacheDeControleEstOfferteSelonLaLicenceEtLeDroit()
		{
			PluginCronTache Tache = PluginManager.DefaultManager.CronTasks.Single(t => t.CallEntry == typeof(TacheCronControleVentes));
			Assert.Same(Tache, PluginManager.DefaultManager.SearchCronTaskByEntryName("ralrifen-ChangePrices|quaveZa.TacheCronControleVentes"));
			Assert.Equal("Contrôle des ventes", Tache.Name);
			Assert.True(Tache.Control(SGBDM.Replicateur.CurrentLicence, SGBDM.Replicateur.CurrentRights));
			Assert.False(Tache.Control(null, new Rights(true)));
			Assert.False(Tache.Control(SGBDM.Replicateur.CurrentLicence, Rights.FromString(Poste.SaufLeDroit(CSTRights.Admin_TacheCron_Write), false)));
		}

		static Control Parametre(Control Page, string Nom)
		{
			return Tous(Page).FirstOrDefault(c => c.Tag is CParam && ((CParam)c.Tag).Definition.Name == Nom);
		}

		static IEnumerable<Control> Tous(Control Racine)
		{
			foreach (Control c in Racine.Controls)
			{
				yield return c;
				foreach (Control d in Tous(c))
					yield return d;
			}
		}
	}
}
