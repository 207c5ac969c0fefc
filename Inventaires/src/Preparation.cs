/*
 * Shows a dialog for preparing an inventory and hands the real work to a scheduled task run
 * through the replicator. The inventory passed to the constructor is held until Load, where it
 * goes into the embedded control with the filter received earlier through SetContext. At Load, the
 * OK button is disabled when the inventory number belongs to another NUR. On OK, a background
 * Traitment sends the inventory XML as a cron launch request. On success, the inventory is marked
 * modified, a notice is shown, and the form closes once that notice gives the parent back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanveTo;
using ObnoTor;
using TelleLio;
using RenraLix;
using DesignProgress;
using Filters;
using InfosReaders;
using LienSGBDM;
using LienSGBDM.UIs;
using LoadResources;
using ManagedReports;
using MReportDesigner;
using PlugIns;
using RepClient;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.Inventaires;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;
using MelnoBex;
using MelnoBex.Templates;

namespace Inventaires
{
	/// <summary>
	/// Description résumée de Preparation.
	/// </summary>
	public class Preparation : VForm
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private VButtonTemplate vButtonTemplateOK;
		private VButtonTemplate vButtonTemplateCancel;
		private VSeparator vSeparator2;
		private FileSchema fileSchema1;
		private InvPreparationCtrl invPreparationCtrl1;
		private VLabel vLabelInfosNUR;
		/// <summary>
		/// Set only by SetContext, so SetContext must run before the form loads for the filter to
		/// reach the control.
		/// </summary>
		FilterComponent _FilterComponent;

		/// <summary>
		/// Holds the constructor argument until Load copies it into the control.
		/// </summary>
		Inventaire _InventaireTemps;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Inventaire inventaire1 = new Inventaire();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vLabelInfosNUR = new MelnoBex.VLabel();
            this.invPreparationCtrl1 = new Inventaires.InvPreparationCtrl();
            this.SuspendLayout();
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(375, 496);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 3;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(456, 496);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 4;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "invent";
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.Location = new System.Drawing.Point(12, 480);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(519, 10);
            this.vSeparator2.TabIndex = 9;
            this.vSeparator2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabelInfosNUR
            // 
            this.vLabelInfosNUR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelInfosNUR.BackColor = System.Drawing.Color.Transparent;
            this.vLabelInfosNUR.ColorFix = true;
            this.vLabelInfosNUR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabelInfosNUR.ForeColor = System.Drawing.Color.IndianRed;
            this.vLabelInfosNUR.Location = new System.Drawing.Point(12, 501);
            this.vLabelInfosNUR.Name = "vLabelInfosNUR";
            this.vLabelInfosNUR.Size = new System.Drawing.Size(357, 13);
            this.vLabelInfosNUR.TabIndex = 11;
            this.vLabelInfosNUR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vToolTip.SetToolTip(this.vLabelInfosNUR, "");
            // 
            // invPreparationCtrl1
            // 
            this.invPreparationCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.invPreparationCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.invPreparationCtrl1.ControlDate = true;
            this.invPreparationCtrl1.Inventaire = inventaire1;
            this.invPreparationCtrl1.Location = new System.Drawing.Point(12, 12);
            this.invPreparationCtrl1.Name = "invPreparationCtrl1";
            this.invPreparationCtrl1.Size = new System.Drawing.Size(519, 462);
            this.invPreparationCtrl1.TabIndex = 10;
            this.vToolTip.SetToolTip(this.invPreparationCtrl1, "");
            // 
            // Preparation
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(543, 531);
            this.Controls.Add(this.vLabelInfosNUR);
            this.Controls.Add(this.invPreparationCtrl1);
            this.Controls.Add(this.vSeparator2);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOK);
            this.MinimumSize = new System.Drawing.Size(551, 565);
            this.Name = "Preparation";
            this.Text = "Préparation d\'inventaire";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.Preparation_Load);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Has no storage of its own: reads and writes go straight to the embedded control.
		/// </summary>
		public Inventaire Inventaire
		{
			get {return invPreparationCtrl1.Inventaire;}
			set {invPreparationCtrl1.Inventaire = value;}
		}

		public Preparation()
		{
			InitializeComponent();
		}

		public Preparation(Inventaire Inventaire)
			:this()
		{
			_InventaireTemps = Inventaire;
		}

		private void vButtonTemplateOK_Click(object sender, EventArgs e)
		{
			// An empty result means the control refused its input, so nothing is sent and the dialog
			// stays open.
			if(invPreparationCtrl1.SaveToString()!="")
			{
				Traitment progTrait = new Traitment();
				progTrait.Title = LoadPack.Translate("Préparation de l'inventaire");

				// This single step is the only progress entry the processing reports.
				progTrait.Stats.AddStep(new ProgressStep(LoadPack.Translate("Démarrage de la préparation"), LoadPack.Translate("Le programme démarre la préparation d'inventaire..."), false));

				progTrait.QuietTime = 1;
				progTrait.TraitmentProc += new Traitment.TraitmentEventHandler(preparationInventaire_TraitmentProc);
				progTrait.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(preparationInventaire_TraitmentComplete);
			
				progTrait.BeginExecute(this);
			}
		}

		private void preparationInventaire_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if(Error == null)
			{
				// Marks the inventory as changed only when the send completed without error.
				Inventaire.HaveBeenModified = true;
				PreparationDemarree msgBox = new PreparationDemarree();
				// The form closes only after the notice hands focus back to this window, not as
				// soon as the notice opens.
				msgBox.ApresParentReactive += new EventHandler(windowAlert_ApresParentReactive);
				msgBox.ShowOwned(this);
			}
		}

		private void vButtonTemplateCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void preparationInventaire_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// The launch request carries a display name with the inventory name, the plugin name,
			// the task type TacheCronPrepInv and the inventory as XML.
			RepMessage mess = (RepMessage)SGBDM.Replicateur.Send((ProgressTraitment)Source, new CronTacheLaunchArgs(LoadPack.Translate("Prépa. d'inventaire") + " (" + Inventaire.Name + ")", new PluginParam().PluginName, typeof(TacheCronPrepInv).FullName, CronTabOptions.OSDInform, Inventaire.ToXml()).GetQuery());
			// Any answer other than OK becomes a RepException, so the processing ends with an
			// error.
			if(mess.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepGestionBase.RepException(mess);
		}

		private void windowAlert_ApresParentReactive(object sender, EventArgs e)
		{
			Close();
		}

		private void Preparation_Load(object sender, EventArgs e)
		{
			Inventaire = _InventaireTemps;
            invPreparationCtrl1.SetFilterComponent(_FilterComponent);

			//Gestion des NUR réservés
			int nur;
			if (Inventaire.NoInvent != "")
			{
				// The low 14 bits of the numeric inventory number give the NUR (0 to 16383). For
				// example, "16385" & 0x3FFF gives 1. A non-numeric number makes Convert.ToUInt64
				// throw.
				nur = (int)(Convert.ToUInt64(Inventaire.NoInvent) & 0x3FFF);
				if (nur != SGBDM.Replicateur.CurrentService.NUR)
				{
					vButtonTemplateOK.Enabled = false;
					vLabelInfosNUR.Text = LoadPack.StringFormat("Seul le NUR {0} peut relancer la prépa. de cet inventaire !",nur);
				}
				else
				{

					vButtonTemplateOK.Enabled = true;
					vLabelInfosNUR.Text = "";
				}
			}
			else
			{
				vButtonTemplateOK.Enabled = true;
				vLabelInfosNUR.Text = "";
			}
		}

		public void SetContext(object data)
		{
			// Any other kind of data is ignored, so the control receives a null filter at load.
			if (data != null && data is FilterComponent)
			{
				_FilterComponent = (FilterComponent)data;
				// The caller's filter leaves out quarantined data before the control uses it at
				// load time.
				_FilterComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
				_FilterComponent.RestrictQuarantines = true;
			}
		}
	}

	/// <summary>
	/// Classe qui sert à l'entré du plugin
	/// </summary>
	internal class InventaireDirect : IPluggable
	{
		public event EventHandler EvPlugIn;
		public void RunPlug(PluginEntry Options, object Param)
		{
            // Param must be an object array with the selection kind at index 0 and the context at
            // index 1.
            object[] plugParams = (object[]) Param;
            PluginSelectList.TypeParam tp = (PluginSelectList.TypeParam)plugParams[0];
            // Only criteria lists open the dialog; other kinds return without raising EvPlugIn.
            if (tp != PluginSelectList.TypeParam.ListCrit) return;
			Preparation prep = new Preparation();
			prep.SetContext(plugParams[1]);
			prep.ShowOwned();

			if( EvPlugIn!=null )
				EvPlugIn(this, EventArgs.Empty);
		}
	}
}
