using System;
using System.Drawing;
using System.Windows.Forms;
using RenraLix;

namespace FicheStock.TabForms
{
	/// <summary>
	/// Choix de la monnaie d'achat des onglets Détail et Code article : une case « Monnaie
	/// d'achat » et la monnaie (no_monnaies) cherchée dans la table monnaies.
	/// EvChangement est levé quand la case ou la monnaie change.
	/// </summary>
	public class MonnaiesAchat : MelnoBex.VUserControl
	{
		private MelnoBex.VCheckBox vCheckMonnaie;
		private AvRechFile avRechMonnaie;

		public event EventHandler EvChangement;

		public MonnaiesAchat()
		{
			this.vCheckMonnaie = new MelnoBex.VCheckBox();
			this.avRechMonnaie = new AvRechFile();
			this.SuspendLayout();
			this.vCheckMonnaie.Text = LoadResources.LoadPack.Translate("Monnaie d'achat");
			this.vCheckMonnaie.Location = new Point(0, 2);
			this.vCheckMonnaie.Size = new Size(110, 20);
			this.vCheckMonnaie.CheckedChanged += new EventHandler(this._Changement);
			this.avRechMonnaie.TableToUse = AvRechFile.table.Monnaie;
			this.avRechMonnaie.Location = new Point(112, 0);
			this.avRechMonnaie.Size = new Size(150, 22);
			this.avRechMonnaie.Enabled = false;
			this.avRechMonnaie.DataChanged += new EventHandler(this._Changement);
			this.Controls.Add(this.vCheckMonnaie);
			this.Controls.Add(this.avRechMonnaie);
			this.Size = new Size(265, 24);
			this.ResumeLayout(false);
		}

		public bool Check
		{
			get { return this.vCheckMonnaie.Checked; }
			set { this.vCheckMonnaie.Checked = value; }
		}

		public string Choix
		{
			get { return this.avRechMonnaie.Choix; }
			set { this.avRechMonnaie.Choix = value; }
		}

		private void _Changement(object sender, EventArgs e)
		{
			this.avRechMonnaie.Enabled = this.vCheckMonnaie.Checked;
			if (this.EvChangement != null)
				this.EvChangement(this, EventArgs.Empty);
		}
	}
}
