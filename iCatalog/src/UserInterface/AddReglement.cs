/*
 * Dialog that records a payment type and an amount against the order passed to its constructor.
 * Picking a type starts a background load of that type's payment record, and Valider stays
 * disabled until the load ends. The loaded record then forces the amount's sign each time the
 * amount changes. Valider checks the input and asks for confirmation on overpayment. It then adds
 * the payment, or the discount, in the background, asks the owning PrepareCde to record the order,
 * and closes on success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ObnoTor;
using RenraLix;
using DesignProgress;
using GestionBase.ClassWrite;
using sydaZo.GestionCdes;
using LienSGBDM;
using LienSGBDM.UIs;
using logger;
using PlugIns;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace iCatalog.UserInterface {

/// <summary>
/// Dialog that adds one payment line, or a discount, to the order it was built with; the
/// parameterless constructor leaves that order null.
/// </summary>
public class AddReglement : VForm
{

	private IContainer components;

	private VGroupBox vGroupBoxReglement;

	private SchemaNumericUpDown vNumericUpDownMontant;

	private VLabel vLabelMontant;

	private AvRechFile avRechFileRegl;

	private VLabel vLabelRegl;

	private VButtonTemplate vButtonAnnuler;

	private VButtonTemplate vButtonValider;

	private FileSchema fileSi_ModReg;

	/// <summary>
	/// Order that SaveReglement checks against ResteAPayer and that the save work changes, through
	/// TotalRemise or AddReglement.
	/// </summary>
	private CommandeClient _CurrentCde;

	/// <summary>
	/// Built by RegsReader_RawTraitement for the latest chosen type and replaced on each new
	/// choice; while it is null, ValueChanged applies no sign rule.
	/// </summary>
	private TReglement _CurrentReg;

	public AddReglement()
	{
		InitializeComponent();
	}

	public AddReglement(CommandeClient cdeclient)
		: this()
	{
		_CurrentCde = cdeclient;
	}

	private void vButtonValider_Click(object sender, EventArgs e)
	{
		SaveReglement();
	}

	private bool CheckData()
	{
		bool result = true;
		// Both checks run even after one fails, so a missing type and a zero amount are flagged in
		// the same pass.
		if (!avRechFileRegl.CheckMustExist(bAlert: true))
		{
			result = false;
		}
		// A zero amount is refused whatever the payment type; negative amounts pass.
		if (vNumericUpDownMontant.Value == 0m)
		{
			new VCtrlHotSpot(vNumericUpDownMontant, 150994945);
			result = false;
		}
		return result;
	}

	private void SaveReglement()
	{
		if (!CheckData())
		{
			return;
		}
		// Overpaying is allowed only after the user answers Yes; the default button is No.
		if (vNumericUpDownMontant.Value > _CurrentCde.ResteAPayer && MessageBox.Show(LoadResources.LoadPack.Translate("Le montant saisi est supérieur au montant restant à payer, voulez-vous continuer ?"), LoadResources.LoadPack.Translate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
		{
			// Answering No keeps the dialog open with the amount focused so it can be corrected.
			vNumericUpDownMontant.Focus();
			return;
		}
		try
		{
			// Choix is read once here, so the background work uses the choice made at validation
			// time.
			string choix = avRechFileRegl.Choix;
			// An empty choice saves nothing and leaves the dialog open without any message.
			if (choix != null && choix != "")
			{
				decimal amount = vNumericUpDownMontant.Value;
				Traitment traitment = new Traitment();
				// Runs as the Traitment's work with the captured choix and amount. The window's
				// Owner must be a PrepareCde, whose RecordCommande saves the order within the same
				// work.
				traitment.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
				{
					// This payment code only adds the amount to the order's total discount and
					// writes no payment row.
					if (choix == "16384")
					{
						_CurrentCde.TotalRemise += amount;
					}
					else
					{
						SQLDirectReader sQLDirectReader = new SQLDirectReader(SGBDM.ListeConnexions);
						sQLDirectReader.RawTraitement += delegate(SQLDirectReader Reader)
						{
							_CurrentCde.AddReglement(Reader, Reader.SQLConnection, Parametre.CurrentUser.Params, choix, amount, "");
						};
						sQLDirectReader.Execute(Source);
					}
					((PrepareCde)base.Owner).RecordCommande(Source);
				};
				traitment.TraitmentComplete += savingReg_TraitmentComplete;
				traitment.BeginExecute(this);
			}
		}
		catch (Exception arg)
		{
			// Errors raised here are only logged, and the dialog stays open.
			RensarenLogs.logs.AddError(arg);
		}
	}

	private void vButtonAnnuler_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Validation stays disabled until the chosen payment type has loaded, so the sign rules in
	/// ValueChanged have something to apply.
	/// </summary>
	private void avRechFileRegl_DataValidated(object sender, EventArgs e)
	{
		Traitment traitment = new Traitment();
		vButtonValider.Enabled = false;
		traitment.TraitmentProc += loadingReg_TraitmentProc;
		traitment.TraitmentComplete += loadingReg_TraitmentComplete;
		// The code chosen now travels as ContextData to the reader, so the record is built for
		// this choice even if the selection changes later.
		traitment.ContextData = avRechFileRegl.Choix;
		traitment.BeginExecute(this);
	}

	private void loadingReg_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
	{
		if (Error == null)
		{
			// On a load error the button stays disabled, so nothing can be saved with a stale or
			// missing payment type.
			vButtonValider.Enabled = true;
			vNumericUpDownMontant.Focus();
		}
	}

	/// <summary>
	/// Background part of the type load: the reader runs inside this Traitment and hands itself to
	/// RegsReader_RawTraitement.
	/// </summary>
	private void loadingReg_TraitmentProc(Traitment Source, ProgressStats Stats)
	{
		SQLDirectReader sQLDirectReader = new SQLDirectReader(SGBDM.ListeConnexions);
		sQLDirectReader.ContextData = Source.ContextData;
		sQLDirectReader.RawTraitement += RegsReader_RawTraitement;
		sQLDirectReader.Execute(Source);
	}

	private void RegsReader_RawTraitement(SQLDirectReader Reader)
	{
		_CurrentReg = TReglement.CreateOnReglement((string)Reader.ContextData, DateTime.Now, Reader);
	}

	private void vNumericUpDownMontant_ValueChanged(object sender, EventArgs e)
	{
		// Until a type has loaded, any sign is kept.
		if (_CurrentReg == null)
		{
			return;
		}
		decimal montant = vNumericUpDownMontant.Value;
		// The combined mask narrows to a single-flag test, so only Negatif and Positif matter
		// here; zero is never changed.
		decimal montantSigne = montant;
		// Forces the sign the payment behaviour demands: with the Negative flag, 50 becomes -50;
		// with the Positive flag, -50 becomes 50.
		if (montant > 0m && (_CurrentReg.ComportementReglement & (ComportementReglement.Remise | ComportementReglement.Negatif | ComportementReglement.FraisCaisse | ComportementReglement.Positif) & ComportementReglement.Negatif) == ComportementReglement.Negatif)
		{
			montantSigne = 0m - Math.Abs(montant);
		}
		else if (montant < 0m && (_CurrentReg.ComportementReglement & (ComportementReglement.Remise | ComportementReglement.Negatif | ComportementReglement.FraisCaisse | ComportementReglement.Positif) & ComportementReglement.Positif) == ComportementReglement.Positif)
		{
			montantSigne = Math.Abs(montant);
		}
		// Writing back only on a change keeps the second ValueChanged call from looping.
		if (montantSigne != montant)
		{
			vNumericUpDownMontant.Value = montantSigne;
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
		this.components = new System.ComponentModel.Container();
		this.vGroupBoxReglement = new MelnoBex.VGroupBox();
		this.vLabelRegl = new MelnoBex.VLabel();
		this.avRechFileRegl = new RenraLix.AvRechFile();
		this.vNumericUpDownMontant = new LienSGBDM.UIs.SchemaNumericUpDown();
		this.fileSi_ModReg = new LienSGBDM.UIs.FileSchema(this.components);
		this.vLabelMontant = new MelnoBex.VLabel();
		this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
		this.vButtonValider = new MelnoBex.Templates.VButtonTemplate();
		this.vGroupBoxReglement.SuspendLayout();
		base.SuspendLayout();
		this.vGroupBoxReglement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.vGroupBoxReglement.BackColor = System.Drawing.Color.Transparent;
		this.vGroupBoxReglement.Controls.Add(this.vLabelRegl);
		this.vGroupBoxReglement.Controls.Add(this.avRechFileRegl);
		this.vGroupBoxReglement.Controls.Add(this.vNumericUpDownMontant);
		this.vGroupBoxReglement.Controls.Add(this.vLabelMontant);
		this.vGroupBoxReglement.Location = new System.Drawing.Point(12, 12);
		this.vGroupBoxReglement.Name = "vGroupBoxReglement";
		this.vGroupBoxReglement.Size = new System.Drawing.Size(275, 80);
		this.vGroupBoxReglement.TabIndex = 0;
		this.vGroupBoxReglement.TabStop = false;
		this.vGroupBoxReglement.Text = "Ajouter un nouveau règlement";
		this.vToolTip.SetToolTip(this.vGroupBoxReglement, "");
		this.vLabelRegl.AutoSize = true;
		this.vLabelRegl.BackColor = System.Drawing.Color.Transparent;
		this.vLabelRegl.ForeColor = System.Drawing.SystemColors.WindowText;
		this.vLabelRegl.Location = new System.Drawing.Point(6, 24);
		this.vLabelRegl.Name = "vLabelRegl";
		this.vLabelRegl.Size = new System.Drawing.Size(58, 13);
		this.vLabelRegl.TabIndex = 0;
		this.vLabelRegl.Text = "&Règlement";
		this.vToolTip.SetToolTip(this.vLabelRegl, "");
		this.avRechFileRegl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.avRechFileRegl.BackColor = System.Drawing.SystemColors.Control;
		this.avRechFileRegl.FormSize = new System.Drawing.Size(0, 0);
		this.avRechFileRegl.IgnoreRef = "";
		this.avRechFileRegl.Location = new System.Drawing.Point(71, 19);
		this.avRechFileRegl.Name = "avRechFileRegl";
		this.avRechFileRegl.PreActiveRechereche = false;
		this.avRechFileRegl.Size = new System.Drawing.Size(198, 21);
		this.avRechFileRegl.TabIndex = 1;
		this.avRechFileRegl.TableToUse = RenraLix.AvRechFile.table.ModeReglement;
		this.avRechFileRegl.Titre = "";
		this.vToolTip.SetToolTip(this.avRechFileRegl, "");
		this.avRechFileRegl.DataValidated += new System.EventHandler(avRechFileRegl_DataValidated);
		this.vNumericUpDownMontant.BackColor = System.Drawing.SystemColors.Window;
		this.vNumericUpDownMontant.Champs = "rg ";
		this.vNumericUpDownMontant.FileSchema = this.fileSi_ModReg;
		this.vNumericUpDownMontant.ForeColor = System.Drawing.SystemColors.WindowText;
		this.vNumericUpDownMontant.Location = new System.Drawing.Point(71, 46);
		this.vNumericUpDownMontant.Name = "vNumericUpDownMontant";
		this.vNumericUpDownMontant.Negatif = true;
		this.vNumericUpDownMontant.Size = new System.Drawing.Size(76, 21);
		this.vNumericUpDownMontant.TabIndex = 5;
		this.vToolTip.SetToolTip(this.vNumericUpDownMontant, "");
		this.vNumericUpDownMontant.ValueChanged += new System.EventHandler(vNumericUpDownMontant_ValueChanged);
		this.fileSi_ModReg.Table = "si_modreg";
		this.vLabelMontant.AutoSize = true;
		this.vLabelMontant.BackColor = System.Drawing.Color.Transparent;
		this.vLabelMontant.ForeColor = System.Drawing.SystemColors.WindowText;
		this.vLabelMontant.Location = new System.Drawing.Point(6, 51);
		this.vLabelMontant.Name = "vLabelMontant";
		this.vLabelMontant.Size = new System.Drawing.Size(46, 13);
		this.vLabelMontant.TabIndex = 4;
		this.vLabelMontant.Text = "&Montant";
		this.vToolTip.SetToolTip(this.vLabelMontant, "");
		this.vButtonAnnuler.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.vButtonAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
		this.vButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.vButtonAnnuler.IconSize = 32;
		this.vButtonAnnuler.Image = null;
		this.vButtonAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.vButtonAnnuler.ImageFromIconPack = "Annuler";
		this.vButtonAnnuler.Location = new System.Drawing.Point(212, 98);
		this.vButtonAnnuler.MultiLineLabel = true;
		this.vButtonAnnuler.Name = "vButtonAnnuler";
		this.vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
		this.vButtonAnnuler.TabIndex = 1;
		this.vButtonAnnuler.Text = "&Annuler";
		this.vToolTip.SetToolTip(this.vButtonAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
		this.vButtonAnnuler.UseVisualStyleBackColor = true;
		this.vButtonAnnuler.Click += new System.EventHandler(vButtonAnnuler_Click);
		this.vButtonValider.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.vButtonValider.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
		this.vButtonValider.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.vButtonValider.IconSize = 32;
		this.vButtonValider.Image = null;
		this.vButtonValider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.vButtonValider.ImageFromIconPack = "Ok";
		this.vButtonValider.Location = new System.Drawing.Point(131, 98);
		this.vButtonValider.MultiLineLabel = true;
		this.vButtonValider.Name = "vButtonValider";
		this.vButtonValider.Size = new System.Drawing.Size(75, 23);
		this.vButtonValider.TabIndex = 2;
		this.vButtonValider.Text = "&Valider";
		this.vToolTip.SetToolTip(this.vButtonValider, "Valide les modifications et ferme la fenêtre");
		this.vButtonValider.UseVisualStyleBackColor = true;
		this.vButtonValider.Click += new System.EventHandler(vButtonValider_Click);
		base.AcceptButton = this.vButtonValider;
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		base.CancelButton = this.vButtonAnnuler;
		base.ClientSize = new System.Drawing.Size(307, 135);
		base.Controls.Add(this.vButtonValider);
		base.Controls.Add(this.vButtonAnnuler);
		base.Controls.Add(this.vGroupBoxReglement);
		base.MaximumSize = new System.Drawing.Size(315, 169);
		base.MinimumSize = new System.Drawing.Size(315, 169);
		base.Name = "AddReglement";
		this.Text = "Ajout d'un règlement";
		this.vToolTip.SetToolTip(this, "");
		this.vGroupBoxReglement.ResumeLayout(false);
		this.vGroupBoxReglement.PerformLayout();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Completion callback of the save work, with Error set if that work failed; ExceptionHandled
	/// is left unchanged.
	/// </summary>
	private void savingReg_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
	{
		if (Error == null)
		{
			// The dialog stays open when saving fails.
			Close();
		}
	}
}
}
