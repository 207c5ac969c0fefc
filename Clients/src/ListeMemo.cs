/*
 * Shows a client member's memo in a multiline, unwrapped text box on a floating tab panel and
 * copies edits back to the member. ContextControlChanged loads the memo when the panel becomes
 * visible for a control, and ReturnControl later writes the box text into that control's member.
 * The _First and _DernierControl fields are shared by both methods and decide when the text is
 * reloaded and whether it may be written back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Clients
{
	public class ListeMemo : ObnoTor.FormFlottante.TabForm
	{
		#region "Code généré par le Concepteur Windows Form "
		public ListeMemo()
		{
			//Cet appel est requis par le concepteur Windows Form.
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.vTextBox1 = new MelnoBex.VTextBox();
			this.SuspendLayout();
			//
			//vTextBox1
			//
			this.vTextBox1.AcceptsReturn = true;
			this.vTextBox1.AcceptsTab = true;
			this.vTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTextBox1.Location = new System.Drawing.Point(0, 0);
			this.vTextBox1.Multiline = true;
			this.vTextBox1.Name = "vTextBox1";
			this.vTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.vTextBox1.Size = new System.Drawing.Size(446, 159);
			this.vTextBox1.TabIndex = 0;
			this.vToolTip.SetToolTip(this.vTextBox1, "");
			this.vTextBox1.WordWrap = false;
			//
			//ListeMemo
			//
			this.Controls.Add(this.vTextBox1);
			this.FormHeight = 150;
			this.FormMinimumSize = new System.Drawing.Size(470, 150);
			this.FormSize = new System.Drawing.Size(470, 150);
			this.FormWidth = 470;
			this.Name = "ListeMemo";
			this.Size = new System.Drawing.Size(446, 159);
			this.Titre = "Memo";
			this.vToolTip.SetToolTip(this, "");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private MelnoBex.VTextBox vTextBox1;
		public bool memo_modified;
		#endregion

		#region "listemodif"
		private bool _First = true;
		private Control _DernierControl;
		#endregion

		#region "FormFlottante"
		/// <summary>
		/// A Browse supplies a read-only memo from its custom data slot 1, while ClientsModif and
		/// MembreModif supply an editable memo taken from an AMembre.
		/// </summary>
		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			if (IsVisible) {
				string memo = "";
				if (ContextControl is Browse.Browse) {
					memo = (string) ((Browse.Browse) ContextControl).GetCustomData(1);
					string valeurPrimaire = (string) ((Browse.Browse) ContextControl).ChampDeReference;
					vTextBox1.ReadOnly = true;
					_First = true;
				}
				if (ContextControl is ClientsModif) {
					ClientsModif l = (ClientsModif) ContextControl;
					if (l.Reference != "") {
						memo = ((GestionBase.ClassWrite.StuctureTable.AMembre) l._FamilleClient.Membres.RetClassWrite(l.Reference)).Memo;
					} else {
						memo = ((GestionBase.ClassWrite.StuctureTable.AMembre) l._FamilleClient.Membres[0]).Memo;
					}
					vTextBox1.ReadOnly = false;
				} else if (ContextControl is MembreModif) {
					MembreModif m = (MembreModif) ContextControl;
					memo = ((GestionBase.ClassWrite.StuctureTable.AMembre) m._Membre).Memo;
					vTextBox1.ReadOnly = false;
				}
				// The text is replaced only on the first showing after a list or for another control,
				// so edits survive the panel being hidden and shown again.
				if (_First || ContextControl != _DernierControl) {
					// Trying "\r\n" before "\n" leaves no stray carriage returns, and keeping
					// empty entries keeps blank lines, so "a\n\nb" becomes "a", "", "b".
					this.vTextBox1.Lines = memo.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

				}
				// This check runs after the branches, so a missing write right overrides the
				// ReadOnly = false they set.
				if (!LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.Client_WriteMemo)) {
					vTextBox1.ReadOnly = true;
				}
				_DernierControl = ContextControl;
				_First = false;
			}

		}
		private void vRichTextBox1_TextChanged(System.Object sender, System.EventArgs e)
		{
			this.memo_modified = true;
		}
		public override void ReturnControl(Control ContextControl)
		{
			if (ContextControl is ClientsModif) {
				ClientsModif t = (ClientsModif) ContextControl;
				// Before any visible showing, the box holds no memo loaded for this control, so
				// writing it back would replace the member's memo.
				if (!_First) {
					((GestionBase.ClassWrite.StuctureTable.AMembre) t._Membre).Memo = this.vTextBox1.Text;
				}
			} else if (ContextControl is MembreModif) {
				MembreModif m = (MembreModif) ContextControl;
				if (!_First) {
					((GestionBase.ClassWrite.StuctureTable.AMembre) m._Membre).Memo = this.vTextBox1.Text;
				}
			}

		}

		#endregion

	}
}
