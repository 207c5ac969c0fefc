using System;
using System.Windows.Forms;
using Listes;
using MelnoBex;
using RepCommon;
using Xunit;

namespace TelleLio.Tests
{
	/// <summary>
	/// ReActivation on a list of plans as 019 GestionLot sets it (table lotplan, flag "maj" in the
	/// list's first custom data): asking to modify a deleted plan reactivates it through the
	/// server (WRITEBASE), then opens its modification.
	/// </summary>
	public class ReActivationTests : IDisposable
	{
		PosteDeTest _Poste;
		Browse.Browse _Liste;
		VButton _Modifier;
		string _Modification;

		public void Dispose()
		{
			_Poste.Dispose();
		}

		void ListeDesPlans(string Droits)
		{
			_Poste = new PosteDeTest(Droits);
			_Poste.Sql("INSERT INTO lotplan (no_lotplan, datefin, maj) VALUES (1, '2026-01-31', " + (int)OpMaj.Delete + "), (2, '2026-02-28', " + (int)OpMaj.Totale + ")");
			_Liste = new Browse.Browse();
			_Liste.Columns.AddRange(new BColumnHeader[] { PosteDeTest.Colonne("Fin", "l.datefin") });
			_Liste.SqlAddTable = "lotplan AS l";
			_Liste.SqlChampDeReference = "l.no_lotplan";
			_Liste.SqlAddColSelect = "l.maj";
			_Liste.SqlAddOrder = "l.no_lotplan";
			_Liste.ActiveLecture = false;
			_Modifier = new VButton();
			_Modifier.Text = "Modifier";
			_Liste.BModifier = _Modifier;
			_Liste.EventModification += delegate (object sender, BrowseEventDataArgs e) { _Modification = Convert.ToString(_Liste.ChampDeReference); };
			ReActivation Reactivation = new ReActivation();
			Reactivation.Champ = "maj";
			Reactivation.Liste = _Liste;
			Reactivation.Table = "lotplan";
			Form Fenetre = PosteDeTest.Montrer(_Liste);
			_Liste.Dock = DockStyle.Top;
			_Modifier.Dock = DockStyle.Bottom;
			Fenetre.Controls.Add(_Modifier);
			_Liste.GeneListe();
			Assert.True(PosteDeTest.Attendre(() => _Liste.Items.Count == 2), "liste vide " + PosteDeTest.Journal);
		}

		/// <summary>
		/// A deleted plan, modify asked: the server sets its flag back (Modif), the list's row
		/// follows and the modification opens on it.
		/// </summary>
		[Fact]
		public void UnPlanSupprimeEstReactiveParLeServeurPuisModifie()
		{
			ListeDesPlans(new JaldaNex.Rights(true).ToString());
			_Liste.Selected = 0;
			Assert.True(PosteDeTest.Attendre(() => _Modifier.Enabled));
			_Modifier.PerformClick();

			Assert.True(PosteDeTest.Attendre(() => _Modification != null), "pas de modification " + PosteDeTest.Journal);
			Assert.Equal("1", _Modification);
			Assert.Equal((int)OpMaj.MiseAJour, _Poste.Sql("SELECT maj FROM lotplan WHERE no_lotplan = 1"));
			Assert.Equal(OpMaj.MiseAJour, _Liste.GetCustomData(0, 0));
			Assert.Equal((int)OpMaj.Totale, _Poste.Sql("SELECT maj FROM lotplan WHERE no_lotplan = 2"));
		}

		/// <summary>
		/// Without the right, the password is asked; cancelled, the plan stays deleted and no
		/// modification opens.
		/// </summary>
		[Fact]
		public void SansLeDroitLeMotDePasseEstDemandeEtRienNeChange()
		{
			JaldaNex.Rights Droits = new JaldaNex.Rights(true);
			Droits[JaldaNex.CSTRights.Ref_Read] = false;
			ListeDesPlans(Droits.ToString());
			_Liste.Selected = 0;
			Assert.True(PosteDeTest.Attendre(() => _Modifier.Enabled));
			_Modifier.PerformClick();

			Form MotDePasse = null;
			Assert.True(PosteDeTest.Attendre(() => (MotDePasse = PosteDeTest.Fenetre("FormPW")) != null), "pas de demande de mot de passe");
			MotDePasse.DialogResult = DialogResult.Cancel;
			MotDePasse.Close();
			PosteDeTest.Attendre(() => false, 500);

			Assert.Null(_Modification);
			Assert.Equal((int)OpMaj.Delete, _Poste.Sql("SELECT maj FROM lotplan WHERE no_lotplan = 1"));
			Assert.Equal(0L, _Poste.Sql("SELECT COUNT(*) FROM operations WHERE pk_id > 1")); // the first is the server's own row
		}
	}
}
