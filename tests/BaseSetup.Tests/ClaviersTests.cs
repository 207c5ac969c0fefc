/*
 * Drives the keyboard list window through a Session. The test creates a keyboard record, finds it
 * in the database and in the list, then creates a key under it with a sequence of three typed
 * codes. It checks that the key is listed under its keyboard and that ParamClavier builds the
 * expected sequence string for that keyboard. Each check polls with Session.Attendre rather than
 * reading the controls once.
 */
using System;
using System.Windows.Forms;
using Listes;
using Xunit;

namespace BaseSetup.Tests
{
	/// <summary>
	/// Base de travail|Matériels|Claviers relégendables (ListeClavier): a keyboard is created, then
	/// a key of that keyboard with its sequence of keystrokes, typed as codes; the key is listed
	/// under the keyboard, and its sequence is what 051 ParamClavier loads for the keyboard.
	/// </summary>
	public class ClaviersTests : IDisposable
	{
		readonly Session _S = new Session();

		public void Dispose()
		{
			_S.Dispose();
		}

		[Fact]
		public void UneToucheEstCreeeSurSonClavierEtChargee()
		{
			Form Liste = _S.Ouvrir(typeof(ListeClavier));
			IBrowseRecordFormTemplateContainer Fiche = _S.Creer(Liste);
			Session.Champ<TextBox>(Fiche.GetContain(), "schemaTextBox").Text = "Caisse";
			Session.Valider(Fiche);
			// The label typed as "Caisse" is matched as 'caisse', the case in which it is saved.
			string No = Convert.ToString(_S.Sql("SELECT no_typeclaviers FROM typeclaviers WHERE libelle = 'caisse'"));
			Browse.Browse ListeClaviers = Session.Champ<Browse.Browse>(Liste, "browse"), ListeTouches = Session.Champ<Browse.Browse>(Liste, "browseSD");
			Assert.True(Session.Attendre(() => ListeClaviers.Items.Count == 1 && Convert.ToString(ListeClaviers.ChampDeReference) == No), "le clavier n'est pas choisi dans la liste " + Session.Journal);
			Assert.Equal("caisse", Session.Champ<TextBox>(_S.Relire<Clavier>(No), "schemaTextBox").Text.ToLower());

			IBrowseRecordFormTemplateContainer Fenetre = _S.Creer(Liste, "vButtonCreateSD");
			SaisieToucheSequences Touche = (SaisieToucheSequences)Fenetre.GetContain();
			// The keyboard of the list, shown by its label.
			RenraLix.AvRechFile Clavier = Session.Champ<RenraLix.AvRechFile>(Touche, "avRechFileTypeClavier");
			Assert.True(Session.Attendre(() => Clavier.Text.ToLower() == "caisse"), "le clavier n'est pas repris : " + Clavier.Text + Session.Journal);
			Session.Champ<RadioButton>(Touche, "vRadioButtonCodeTouche").Checked = true;
			Session.Champ<TextBox>(Touche, "vTxtBxToucheAscii").Text = "F2";
			Session.Champ<RadioButton>(Touche, "vRadioBtSeqCode").Checked = true;
			// The codes are added one at a time through the Ajout button, so the sequence browse
			// must end with three rows.
			foreach (string Code in new[] { "D1", "D2", "Enter" })
			{
				Session.Champ<TextBox>(Touche, "vTxtBxSequence").Text = Code;
				Session.Champ<Button>(Touche, "vButtonAjout").PerformClick();
			}
			Browse.BrowseClassWrites Sequence = Session.Champ<Browse.BrowseClassWrites>(Touche, "browseTouches");
			Assert.True(Session.Attendre(() => Sequence.Items.Count == 3), "séquence : " + Sequence.Items.Count + Session.Journal);
			Session.Valider(Fenetre);

			Assert.True(Session.Attendre(() => ListeTouches.Items.Count == 1), "la touche n'est pas listée sous son clavier " + Session.Journal);
			Assert.Equal("F2", ListeTouches.Items[0].data[1].formatText((BColumnHeader)ListeTouches.Columns[1]).Trim());
			Assert.Equal("12{ENTER}", Claviers.ParamClavier.CreateCodeTouches(No, new DesignProgress.Traitment())[(char)Keys.F2]);
		}
	}
}
