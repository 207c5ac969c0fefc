/*
 * Modal dialog around a ControlArrondi. The constructor hands the given Arrondi to that control,
 * and the Arrondi property reads it back from the control, so the property answers after Cancel
 * too. Only DialogResult, which each button sets before Close, tells the two outcomes apart.
 */
using System;
using System.Windows.Forms;
using TemplateObjet.ParamsControl.TypeParametre;

namespace Referencier.Parametrages
{
	/// <summary>
	/// Saisie du type d'arrondi d'un référencier (option TypeArrondi, bouton Arrondi de SBouton) :
	/// les bornes sont éditées dans le ControlArrondi de 070 Parametrage ; OK rend l'arrondi saisi
	/// par la propriété Arrondi, Annuler ferme sans rien rendre.
	/// </summary>
	public class FArrondi : ObnoTor.VForm
	{
		private Parametrage.Controls.ControlArrondi controlArrondi;
		private MelnoBex.Templates.VButtonTemplate vOk;
		private MelnoBex.Templates.VButtonTemplate vAnnuler;

		public FArrondi(Arrondi Arrondi)
		{
			InitializeComponent();
			// Needs InitializeComponent first, as controlArrondi is only created there.
			controlArrondi.Arrondi = Arrondi;
		}

		/// <summary>
		/// L'arrondi saisi.
		/// </summary>
		public Arrondi Arrondi
		{
			get { return controlArrondi.Arrondi; }
		}

		private void vOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vAnnuler_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			controlArrondi = new Parametrage.Controls.ControlArrondi();
			vOk = new MelnoBex.Templates.VButtonTemplate();
			vAnnuler = new MelnoBex.Templates.VButtonTemplate();
			SuspendLayout();

			controlArrondi.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			controlArrondi.Location = new System.Drawing.Point(8, 8);
			controlArrondi.Size = new System.Drawing.Size(376, 210);
			controlArrondi.Text = LoadResources.LoadPack.Translate("Type d'arrondi");

			vOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			vOk.Location = new System.Drawing.Point(228, 226);
			vOk.Size = new System.Drawing.Size(75, 23);
			vOk.Text = LoadResources.LoadPack.Translate("OK");
			vOk.Click += new EventHandler(vOk_Click);

			vAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			vAnnuler.Location = new System.Drawing.Point(309, 226);
			vAnnuler.Size = new System.Drawing.Size(75, 23);
			vAnnuler.Text = LoadResources.LoadPack.Translate("Annuler");
			vAnnuler.Click += new EventHandler(vAnnuler_Click);

			ClientSize = new System.Drawing.Size(392, 257);
			Controls.Add(controlArrondi);
			Controls.Add(vOk);
			Controls.Add(vAnnuler);
			Name = "FArrondi";
			Text = LoadResources.LoadPack.Translate("Type d'arrondi");
			ResumeLayout(false);
		}
	}
}
