/*
 * Modal dialog that asks for the end date of the "new" status for the models the calling window
 * highlighted. The constructor proposes a date, and after the dialog closes the caller reads Ok
 * and DateChoosen. Both buttons close the dialog, but only Valider sets Ok.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObnoTor;
using RenraLix;
using Listes;
using LoadResources;
using RepCommon;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace iCatalog.ManageWebsites {

public class SetDateNewUntil : VForm
{
	private IContainer components;

	private VExplainations vExplainations1;

	private VSeparator vSeparator1;

	private VSeparator vSeparator2;

	private VButtonTemplate vButtonTemplateCancel;

	private VButtonTemplate vButtonTemplateOk;

	private VLabel vLabel1;

	private AvDate avDate1;

	/// <summary>
	/// Set only by the Valide button; closing any other way leaves it false.
	/// </summary>
	public bool Ok;

	/// <summary>
	/// Reads and writes the date picker directly, so a value set before the dialog is shown
	/// replaces the 30-day default from the constructor.
	/// </summary>
	public DateTime DateChoosen
	{
		get
		{
			return avDate1.Date;
		}
		set
		{
			avDate1.Date = value;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.vExplainations1 = new MelnoBex.Templates.VExplainations();
		this.vSeparator1 = new MelnoBex.VSeparator();
		this.vSeparator2 = new MelnoBex.VSeparator();
		this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
		this.vButtonTemplateOk = new MelnoBex.Templates.VButtonTemplate();
		this.vLabel1 = new MelnoBex.VLabel();
		this.avDate1 = new ObnoTor.AvDate();
		base.SuspendLayout();
		this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
		this.vExplainations1.ColorFix = true;
		this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
		this.vExplainations1.Image = null;
		this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
		this.vExplainations1.Location = new System.Drawing.Point(12, 9);
		this.vExplainations1.Name = "vExplainations1";
		this.vExplainations1.Size = new System.Drawing.Size(276, 35);
		this.vExplainations1.TabIndex = 1;
		this.vExplainations1.Text = "Renseignez la date de fin de nouveauté à appliquer aux modèles surlignés dans la fenêtre précédente...";
		this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.vToolTip.SetToolTip(this.vExplainations1, "");
		this.vSeparator1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
		this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
		this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
		this.vSeparator1.InverseColor = true;
		this.vSeparator1.Location = new System.Drawing.Point(12, 47);
		this.vSeparator1.Name = "vSeparator1";
		this.vSeparator1.Size = new System.Drawing.Size(278, 10);
		this.vSeparator1.TabIndex = 2;
		this.vSeparator1.TabStop = false;
		this.vToolTip.SetToolTip(this.vSeparator1, "");
		this.vSeparator2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
		this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
		this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
		this.vSeparator2.Location = new System.Drawing.Point(12, 119);
		this.vSeparator2.Name = "vSeparator2";
		this.vSeparator2.Size = new System.Drawing.Size(278, 10);
		this.vSeparator2.TabIndex = 3;
		this.vSeparator2.TabStop = false;
		this.vToolTip.SetToolTip(this.vSeparator2, "");
		this.vButtonTemplateCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
		this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.vButtonTemplateCancel.IconSize = 32;
		this.vButtonTemplateCancel.Image = null;
		this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
		this.vButtonTemplateCancel.Location = new System.Drawing.Point(215, 135);
		this.vButtonTemplateCancel.MultiLineLabel = true;
		this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
		this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
		this.vButtonTemplateCancel.TabIndex = 5;
		this.vButtonTemplateCancel.Text = "&Annuler";
		this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
		this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
		this.vButtonTemplateCancel.Click += new System.EventHandler(vButtonTemplateCancel_Click);
		this.vButtonTemplateOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.vButtonTemplateOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
		this.vButtonTemplateOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.vButtonTemplateOk.IconSize = 32;
		this.vButtonTemplateOk.Image = null;
		this.vButtonTemplateOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.vButtonTemplateOk.ImageFromIconPack = "Ok";
		this.vButtonTemplateOk.Location = new System.Drawing.Point(134, 135);
		this.vButtonTemplateOk.MultiLineLabel = true;
		this.vButtonTemplateOk.Name = "vButtonTemplateOk";
		this.vButtonTemplateOk.Size = new System.Drawing.Size(75, 23);
		this.vButtonTemplateOk.TabIndex = 6;
		this.vButtonTemplateOk.Text = "&Valider";
		this.vToolTip.SetToolTip(this.vButtonTemplateOk, "Valide les modifications et ferme la fenêtre");
		this.vButtonTemplateOk.UseVisualStyleBackColor = true;
		this.vButtonTemplateOk.Click += new System.EventHandler(vButtonTemplateOk_Click);
		this.vLabel1.AutoSize = true;
		this.vLabel1.BackColor = System.Drawing.Color.Transparent;
		this.vLabel1.Location = new System.Drawing.Point(29, 77);
		this.vLabel1.Name = "vLabel1";
		this.vLabel1.Size = new System.Drawing.Size(134, 13);
		this.vLabel1.TabIndex = 7;
		this.vLabel1.Text = "Date de fin de nouveauté :";
		this.vToolTip.SetToolTip(this.vLabel1, "");
		this.avDate1.BackColor = System.Drawing.SystemColors.Control;
		this.avDate1.DateMin = null;
		this.avDate1.Location = new System.Drawing.Point(170, 74);
		this.avDate1.Name = "avDate1";
		this.avDate1.Size = new System.Drawing.Size(101, 21);
		this.avDate1.TabIndex = 8;
		this.vToolTip.SetToolTip(this.avDate1, "");
		base.AcceptButton = this.vButtonTemplateOk;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.CancelButton = this.vButtonTemplateCancel;
		base.ClientSize = new System.Drawing.Size(302, 170);
		base.Controls.Add(this.avDate1);
		base.Controls.Add(this.vLabel1);
		base.Controls.Add(this.vButtonTemplateOk);
		base.Controls.Add(this.vButtonTemplateCancel);
		base.Controls.Add(this.vSeparator2);
		base.Controls.Add(this.vSeparator1);
		base.Controls.Add(this.vExplainations1);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.MinimumSize = new System.Drawing.Size(308, 202);
		base.Name = "SetDateNewUntil";
		this.Text = "Utilitaire de publication Internet de masse...";
		this.vToolTip.SetToolTip(this, "");
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	public SetDateNewUntil()
	{
		InitializeComponent();
		// Defaults to 30 days from now, time of day included; for example, opened on the 1st of a
		// 31-day month it proposes the 31st.
		avDate1.Date = DateTime.Now.AddDays(30.0);
	}

	private void vButtonTemplateCancel_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void vButtonTemplateOk_Click(object sender, EventArgs e)
	{
		Ok = true;
		Close();
	}
}
}
