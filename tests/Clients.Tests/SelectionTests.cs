using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Clients.Masse;
using JaldaNex;
using PlugIns;
using Plugins.Tests;
using Xunit;

namespace Clients.Tests
{
	/// <summary>
	/// The customer-list actions 034 registers for the universal selection (PluginSelectClient,
	/// run by 086's ClientAction with its filter): "Fiche clients" and "Modification massive des
	/// clients".
	/// </summary>
	public class SelectionTests : IDisposable
	{
		readonly Poste _P = new Poste(typeof(PlugInfos));

		public SelectionTests()
		{
			_P.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole) VALUES (1, 'euro', '€')");
			_P.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_monnaies) VALUES (1, 1, 'NORD', 1)");
			_P.Sql("INSERT INTO tarification (no_tarification, libelle) VALUES (1, 'normal'), (2, 'vip')");
			_P.Sql("INSERT INTO familleclient (no_familleclient, no_magasin) VALUES (1, 1), (2, 1)");
			_P.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, chef, no_tarification) VALUES (1, 1, 'dupont', 'jean', true, 1), (3, 2, 'durand', 'luc', true, 1)");
			_P.Connecter(Poste.Droits(CSTRights.Client_ReadMembres, CSTRights.Client_WriteMembres));
		}

		public void Dispose()
		{
			_P.Dispose();
		}

		/// <summary>Runs the plug-in's selection action opening T as ClientAction does (its filter, no list).</summary>
		static void Lancer(Type T, Filters.FilterComponent Filtre)
		{
			PluginSelectClient Action = PluginManager.DefaultManager.GetAllEntries().OfType<PluginSelectClient>().Single(e => e.CallEntry == T);
			Action.Launch(Filtre, null);
		}

		/// <summary>Answers OK to the message boxes (MessageBox.Show runs its own modal loop).</summary>
		static List<string> RepondreOk()
		{
			List<string> Textes = new List<string>();
			Timer T = new Timer();
			T.Interval = 100;
			T.Tick += delegate
			{
				foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
					if (f.GetType().Name.Contains("MessageBox") && f.Visible && !Textes.Contains(f.Text))
					{
						Textes.Add(f.Text);
						f.DialogResult = DialogResult.OK;
					}
			};
			T.Start();
			return Textes;
		}

		/// <summary>
		/// "Modification massive des clients" on the customers of the selection's filter (customer
		/// 1 only): the price list chosen is written to him through the server, not to the other.
		/// </summary>
		[Fact]
		public void LaModificationMassiveChangeLesClientsDuFiltre()
		{
			ExtractionWindow.FrontEndFilterComponent Filtre = new ExtractionWindow.FrontEndFilterComponent();
			Filtre.FilterQuery(PluginSelectClient.SQL);
			// The customers are chosen among the category's items read from this base, as the
			// selection's filter window reads them (the category is shared by the process: its
			// items may still be an earlier test's base, and the SQL is written from them).
			Filtre.LoadAllDatas(new TemplateObjet.ProgressTraitment());
			Filtre.ExcludeAll("Client");
			Filtre.Include("Client", "1");
			// As ClientAction's list of the selection reads it (the filter's SQL, computed on demand).
			Assert.Contains("no_membre", Filtre.SQLFilter);
			Lancer(typeof(ModificationMassif), Filtre);
			ModificationMassif F = Poste.Fenetre<ModificationMassif>();
			Poste.Champ<CheckBox>(F, "vCheckTarification").Checked = true;
			RenraLix.AvRecherche Tarif = Poste.Champ<RenraLix.AvRecherche>(F, "avRechTarification");
			Tarif.Choix = "2";
			Assert.True(Poste.Attendre(() => Tarif.Text != ""), "the price list is not read " + Poste.Journal);
			RepondreOk();
			Poste.Gestionnaire(F, "vOk_Click", null, EventArgs.Empty);
			Assert.True(Poste.Attendre(() => Convert.ToString(_P.Sql("SELECT string_agg(no_tarification::text, ',' ORDER BY no_membre) FROM membre")) == "2,1"), "the customers are not changed " + _P.Sql("SELECT string_agg(no_tarification::text, ',' ORDER BY no_membre) FROM membre") + Poste.Journal);
		}

		/// <summary>"Fiche clients" opens the customer list on the selection's filter.</summary>
		[Fact]
		public void LaFicheClientsSOuvreSurLaSelection()
		{
			ExtractionWindow.FrontEndFilterComponent Filtre = new ExtractionWindow.FrontEndFilterComponent();
			Filtre.FilterQuery(PluginSelectClient.SQL);
			// The customers are chosen among the category's items read from this base, as the
			// selection's filter window reads them (the category is shared by the process: its
			// items may still be an earlier test's base, and the SQL is written from them).
			Filtre.LoadAllDatas(new TemplateObjet.ProgressTraitment());
			Filtre.ExcludeAll("Client");
			Filtre.Include("Client", "3");
			// (a list of an earlier test, killed by its cleanup, may not be closed yet under load)
			ListeClients[] Avant = Application.OpenForms.OfType<ListeClients>().ToArray();
			Lancer(typeof(ListeClients), Filtre);
			ListeClients F = Poste.Fenetre<ListeClients>(f => !Avant.Contains(f));
			Browse.Browse L = Poste.Champ<Browse.Browse>(F, "browse1");
			Assert.True(Poste.Attendre(() => L.Items.Count == 1 && Convert.ToString(L.GetChampDeReference(0)) == "3"), "the selection is not listed " + L.Items.Count + Poste.Journal);
		}
	}
}
