/*
 * Lets the user pick a test member and tells listeners which one was chosen. InitExample reads the
 * highest no_membre from the membre table through the progress source, then switches to the
 * control's thread. There it disables the picker if the result is "0", or preselects that member.
 * Validating a choice in the picker, or calling GoExample, copies the choice into No_Test and
 * raises ExampleChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using MelnoBex;
using TemplateObjet;
using RepGestionSQL;
using RepClient;

using LienSGBDM;

namespace BaseSetup.Etiquettes.TestSelectors
{
	/// <summary>
	/// Summary description for TestSelector Membre.
	/// </summary>
	public class Client : MelnoBex.VUserControl, ITestSelector
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VLabel vLabel2;
		private RenraLix.AvRechFile avRechFile1;

		#region basic stuffs
		/// <summary>
		/// Clean up any resources being used.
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
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent() {
			this.vLabel2 = new MelnoBex.VLabel();
			this.avRechFile1 = new RenraLix.AvRechFile();
			this.SuspendLayout();
			// 
			// vLabel2
			// 
			this.vLabel2.AutoSize = true;
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(9, 3);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(74, 13);
			this.vLabel2.TabIndex = 3;
			this.vLabel2.Text = "C&lient de test :";
			// 
			// avRechFile1
			// 
			this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
			this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
			this.avRechFile1.IgnoreRef = "";
			this.avRechFile1.Location = new System.Drawing.Point(89, 0);
			this.avRechFile1.Name = "avRechFile1";
			this.avRechFile1.Size = new System.Drawing.Size(231, 21);
			this.avRechFile1.TabIndex = 4;
			this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Membre;
			this.avRechFile1.Titre = "";
			this.avRechFile1.DataValidated += new System.EventHandler(this.avRechFile1_DataValidated);
			// 
			// Client
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.avRechFile1);
			this.Controls.Add(this.vLabel2);
			this.MaximumSize = new System.Drawing.Size(1000, 21);
			this.MinimumSize = new System.Drawing.Size(320, 21);
			this.Name = "Client";
			this.Size = new System.Drawing.Size(320, 21);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#endregion

		#region ITestSelector Members
		/// <summary>
		/// Stays empty until a choice is validated or GoExample runs.
		/// </summary>
		private string _no_membre = "";
		public string No_Test
		{
			get {
				return this._no_membre;
			}
		}

		public event ExampleChangedEventHandler ExampleChanged;

		#endregion

		#region constructeur
		public Client() {
			this.InitializeComponent();
		}
		#endregion

		public void GoExample() {
			this.avRechFile1_DataValidated(this.avRechFile1, System.EventArgs.Empty);
		}

		public void InitExample(TemplateObjet.ProgressTraitment Source)
		{
			// Stays "0" if the reader yields no row, and COALESCE also turns an empty membre table
			// into 0. Both cases disable the picker.
			string noMembre = "0";

			// Determination du code client et init controle.
			SQLDirectReader readerClient = new SQLDirectReader(SGBDM.ListeConnexions, "SELECT COALESCE(MAX(" + SchemaDB.Champs.no_membre + "), 0) FROM " + SchemaDB.TABLES.membre);

			readerClient.DatasTraitment += (Reader, SqlDataResult) => {
											   // Reads every row and keeps the last one; the MAX
											   // query returns a single row.
											   while (SqlDataResult.DataReader.Read()) { noMembre = SqlDataResult.DataReader.GetString(0); }
										   };

			readerClient.Execute(Source);

			// Invoke runs the update on the thread that owns the control and waits for it, so
			// InitExample can be called from a worker thread.
			this.Invoke(new ThreadStart(delegate {
				if (noMembre == "0") {
					avRechFile1.Enabled = false;
				} else {
					avRechFile1.Choix = noMembre;
				}
			}));
		}

		private void avRechFile1_DataValidated(object sender, System.EventArgs e) {
			this._no_membre = this.avRechFile1.Choix;
			// Skips raising the event when nobody has subscribed.
			if (this.ExampleChanged != null) {
				this.ExampleChanged(this);
			}
		}
	}
}
