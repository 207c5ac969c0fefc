/*
 * Exercises the rights tab of a profile record window. A local record window stands for the
 * profile window; it reads and writes the user name of a profil row and carries the tab container
 * the tab is placed in. The test gives profile 2 its own rights, opens the window on that profile,
 * changes two ticks in the tab's list and confirms. It then reads mr_element_right back to check
 * which rows were added or changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Listes;
using ObnoTor;
using RepGestionBase.Replication;
using TemplateRecord;
using Xunit;

namespace BaseSetup
{
	/// <summary>
	/// Stands for the profile window of 004 BaseSetup (not in the build): a record window of the
	/// profil rows with the tab container "vContainer" that 029 puts its "Droits d'édition" tab in.
	/// </summary>
	public class ParamProfilsModif : RecordSQLObject
	{
		public readonly MelnoBex.VTextBox vTextBoxNom = new MelnoBex.VTextBox();
		public readonly ObnoTor.FormFlottante.ConteneurTabForm vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();

		public ParamProfilsModif()
		{
			vTextBoxNom.Name = "vTextBoxNom";
			vContainer.Name = "vContainer";
			Controls.Add(vTextBoxNom);
			Controls.Add(vContainer);
			// The profile number is the key that LoadData("2") and the update and delete
			// instructions receive as their reference.
			IdTable = "no_profil";
			// Only one column is selected, so ReceiptSQLData finds the user name at index 0.
			SqlSelect = "utilisateur FROM profil";
		}

		protected override string GetSQLTableName()
		{
			return "profil";
		}

		protected override void ReceiptSQLData(string[] SqlDatas)
		{
			vTextBoxNom.Text = SqlDatas[0];
		}

		protected override Instruction InstructionAdd()
		{
			return new InstructionInsert("profil", new Field("utilisateur", vTextBoxNom.Text));
		}

		protected override Instruction InstructionUpdate(string reference)
		{
			return new InstructionUpdate("profil", new Field[] { new Field("utilisateur", vTextBoxNom.Text) }, reference);
		}

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return new InstructionDelete("profil", reference);
		}
	}
}

namespace MReportDesigner.Tests
{
	/// <summary>
	/// The tab "Droits d'édition" (ProfilCompletePage) of the profile window: it shows the report
	/// bricks with the rights of the profile opened, and the ticks changed are written to
	/// mr_element_right with the profile.
	/// </summary>
	public class ProfilTests : IDisposable
	{
		readonly PosteAnalyses _Poste = new PosteAnalyses();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		[Fact]
		public void LesDroitsCochesDuProfilSontEcrits()
		{
			// Profile 2 is added next to profile 1, which PosteAnalyses gives every brick.
			_Poste.Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES (2, 'vendeur', '', '')");
			// Brick 1 is allowed, brick 3 has a row that denies it, and brick 2 has no row for
			// profile 2.
			_Poste.Sql("INSERT INTO mr_element_right (no_mr_element_right, no_mr_element, no_profil, can) VALUES (11, 1, 2, 1), (12, 3, 2, 0)");

			BaseSetup.ParamProfilsModif Fiche = new BaseSetup.ParamProfilsModif();
			VForm Fenetre = Fiche.CreateRecordWindow(_Poste.Principale);
			Fenetre.Owner = _Poste.Principale;
			Fiche.LoadData("2");
			Assert.True(PosteAnalyses.Attendre(() => Fenetre.Visible), "la fiche ne s'ouvre pas " + PosteAnalyses.Journal);
			// The window must load exactly one addon, the rights tab, and nothing else.
			UI.ProfilCompletePage Onglet = Assert.IsType<UI.ProfilCompletePage>(Assert.Single(Fenetre.LoadedAddons));
			Assert.Single(Fiche.vContainer.TabForms);

			// GeneListe fills the list from the database. The count is polled until all three
			// bricks that PosteAnalyses inserted are shown.
			Browse.Browse Briques = PosteAnalyses.Champ<Browse.Browse>(Onglet, "browse1");
			Briques.GeneListe();
			Assert.True(PosteAnalyses.Attendre(() => Briques.Items.Count == 3), "briques " + Briques.Items.Count + PosteAnalyses.Journal);
			// Finds a row by its reference value. Single throws if no row, or more than one row,
			// carries that number.
			Func<string, BListViewItem> Ligne = No => Briques.Items.Cast<BListViewItem>().Single(i => Convert.ToString(Briques.GetChampDeReference(Briques.Items.IndexOf(i))) == No);
			Assert.Equal(CheckState.Checked, Ligne("1").data[0].Check);
			// Brick 2 has no right row, so it shows unticked, the same as brick 3 with can = 0.
			Assert.Equal(CheckState.Unchecked, Ligne("2").data[0].Check);
			Assert.Equal(CheckState.Unchecked, Ligne("3").data[0].Check);

			// Brick 1 is unticked and brick 2 is ticked. Brick 3 stays unticked as a control.
			Ligne("1").data[0].Check = CheckState.Unchecked;
			Ligne("2").data[0].Check = CheckState.Checked;
			((Button)Fenetre.Controls.Find("vButtonOk", true)[0]).PerformClick();

			// This check is polled, and the reads below it wait for it: the new row for brick 2 is
			// the sign that the rights have been saved.
			Assert.True(PosteAnalyses.Attendre(() => Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element_right WHERE no_profil = '2' AND no_mr_element = 2 AND can = 1")) == 1), "pas écrit " + PosteAnalyses.Journal);
			Assert.Equal(0, Convert.ToInt32(_Poste.Sql("SELECT can FROM mr_element_right WHERE no_profil = '2' AND no_mr_element = 1")));
			Assert.Equal(0, Convert.ToInt32(_Poste.Sql("SELECT can FROM mr_element_right WHERE no_profil = '2' AND no_mr_element = 3")));
			// Three rows are expected: rows 11 and 12, now both with can = 0, plus one new row for
			// brick 2. No duplicate row may be added for brick 1 or brick 3.
			Assert.Equal(3, Convert.ToInt32(_Poste.Sql("SELECT count(*) FROM mr_element_right WHERE no_profil = '2'")));
		}
	}
}
