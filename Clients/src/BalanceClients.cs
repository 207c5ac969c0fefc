/*
 * Prints or schedules the customer balance report from the options in the designer control. On
 * Load, the control fills itself from the Args object set in InitializeComponent. The print button
 * reads those options only after ControlCheck passes, builds the report and previews it. The
 * scheduling button wraps the same options in cron arguments and opens a new task for the plugin's
 * balance entry.
 */
using System;
using ObnoTor;
using ExtractionWindow;
using LienSGBDM;
using LienSGBDM.Impressions;
using LoadResources;
using Parametre;
using VReport;
using MelnoBex;
using System.Windows.Forms;

using EditionsSpec.BalanceClients;

namespace Clients
{
	/// <summary>
	/// Fenêtre d'édition de la balance clients.
	/// </summary>
	public class BalanceClients : VForm
	{
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Options control: its Args is read by both the print and the scheduling buttons.
		/// </summary>
		private CronDesigner.LocalControls.BalanceClientsArgsDesigner balanceClientsArgsDesigner1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
		private VButton vButtonProg;

        /// <summary>
        /// Constructeur
        /// </summary>
        public BalanceClients()
        {
            InitializeComponent();

            // Populate runs on Load rather than here, so it works on the Args object the designer
            // assigned and on a fully built form.
            Load += new EventHandler(BalanceClients_Start);
        }

        /// <summary>
        /// Remplit la boîte de dialogue
        /// </summary>
        private void BalanceClients_Start(object sender, EventArgs e)
        {
            this.balanceClientsArgsDesigner1.Populate();
        }

		private void vButtonTemplate1_Click(object sender, EventArgs e)
		{
			// Nothing is printed while the options fail ControlCheck.
			if(balanceClientsArgsDesigner1.ControlCheck())
			{


				// The report gets the current user's parameters, the session front-end filter as
				// XML, the connection list and the chosen options.
				VReport.VReport vReport = new EditionsSpec.BalanceClients.BalanceClients(
					Parametre.CurrentUser.Params,
					FrontEndFilterComponent.CurrentSessionFF.ToXML(),
					SGBDM.ListeConnexions,
                    this.balanceClientsArgsDesigner1.Args);

				// The report is built and shown for preview in the current culture of the resource
				// pack.
				VReporter.BuildAndPreview( this, vReport, LoadPack.CurrentCulture );
			}
		}

		private void vButtonTemplateCancel_Click(object sender, EventArgs e)
		{
			// Escape also reaches this handler, since this button is the form's CancelButton.
			this.Close ();
		}

		private void vButtonProg_Click(object sender, EventArgs e)
		{
            // Scheduling stores the current options as XML in a new cron task. The entry name must
            // match the one the plugin registers.
            EditionsSpec.BalanceClients.BalanceClientsCronArgs args = new BalanceClientsCronArgs();

            // The control's options object is passed as is and serialized by ToXml just below, so
            // the task keeps the values held at the click.
            args.BalanceOptions = this.balanceClientsArgsDesigner1.Args;

            CronDesigner.CronTab.CreateNewCronTask(this,
              PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName("EditionsSpec|EditionsSpec.Cron.EditBalanceClients"),
              args.ToXml());
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class disposes the child controls added in InitializeComponent.
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode dans l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            EditionsSpec.BalanceClients.BalanceClientsArgs _balanceClientsArgs1 = new EditionsSpec.BalanceClients.BalanceClientsArgs();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.balanceClientsArgsDesigner1 = new CronDesigner.LocalControls.BalanceClientsArgsDesigner();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonProg = new MelnoBex.VButton();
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
            this.vButtonTemplateOK.ImageFromIconPack = "imprimer";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(405, 468);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 0;
            this.vButtonTemplateOK.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et prépare l\'impression des informations");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // balanceClientsArgsDesigner1
            // 
            this.balanceClientsArgsDesigner1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.balanceClientsArgsDesigner1.Args = _balanceClientsArgs1;
            this.balanceClientsArgsDesigner1.BackColor = System.Drawing.SystemColors.Control;
            this.balanceClientsArgsDesigner1.Location = new System.Drawing.Point(10, 12);
            this.balanceClientsArgsDesigner1.MinimumSize = new System.Drawing.Size(553, 448);
            this.balanceClientsArgsDesigner1.Name = "balanceClientsArgsDesigner1";
            this.balanceClientsArgsDesigner1.Size = new System.Drawing.Size(553, 448);
            this.balanceClientsArgsDesigner1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.balanceClientsArgsDesigner1, "");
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
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(486, 468);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 2;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vButtonProg
            // 
            this.vButtonProg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonProg.IconSize = 32;
            this.vButtonProg.ImageFromIconPack = null;
            this.vButtonProg.Location = new System.Drawing.Point(324, 468);
            this.vButtonProg.MultiLineLabel = true;
            this.vButtonProg.Name = "vButtonProg";
            this.vButtonProg.Size = new System.Drawing.Size(75, 23);
            this.vButtonProg.TabIndex = 3;
            this.vButtonProg.Text = "Programmer";
            this.vToolTip.SetToolTip(this.vButtonProg, "");
            this.vButtonProg.UseVisualStyleBackColor = true;
            this.vButtonProg.Click += new System.EventHandler(this.vButtonProg_Click);
            // 
            // BalanceClients
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(573, 503);
            this.Controls.Add(this.vButtonProg);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.balanceClientsArgsDesigner1);
            this.Controls.Add(this.vButtonTemplateOK);
            this.MinimumSize = new System.Drawing.Size(581, 537);
            this.Name = "BalanceClients";
            this.Text = "Edition de la balance clients";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

		}
		#endregion
	}
}
