/*
 * A Windows Forms dialog that edits one display command: its text, the display type, scroll speed
 * and blink timings of two lines, a line-management mode with a shared speed, and an optional
 * display time. Lecture copies the held command into the controls and then calls PositionEnable,
 * which enables controls from the current combos and check boxes; each change handler reruns
 * PositionEnable. On OK, vOk_Click writes the controls back into the same command object and, in
 * creation mode, appends it to _Commandes.CommandeAffichages. The browse-template methods let a
 * record browser open the form through LoadData, ask whether it was validated or should reopen,
 * and delete commands from that same list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObnoTor;
using MelnoBex;
using Listes;

using TemplateObjet.API;
using LoadResources;
using RepClient;

namespace Parametrage.Controls.Afficheur
{
	/// <summary>
	/// Description résumée de FromAffichage.
	/// </summary>
	public class FromAffichage : VForm , IBrowseRecordFormTemplate , IBrowseRecordFormTemplateContainer
	{
		/// <summary>
		/// Controls ending in 1 and 2 hold the settings of the first and second display lines.
		/// vCRester is the check box whose label and visibility InitGetBack switches between
		/// creation and editing.
		/// </summary>
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.Templates.VButtonTemplate vOk;
		private MelnoBex.Templates.VButtonTemplate vAnnuler;
		private MelnoBex.VCheckBox vCRester;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VTextBox vText;
		private MelnoBex.VNumericUpDown vTemps;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VCheckBox vCClig1;
		private MelnoBex.VNumericUpDown vCliOn1;
		private MelnoBex.VNumericUpDown vCliOff1;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.AvComboBoxEnum avTypeAffichage1;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VNumericUpDown vVitesse1;
		private MelnoBex.VLabel vLabel6;
		private MelnoBex.VLabel vLabel11;
		private MelnoBex.VLabel vLabel10;
		private MelnoBex.VNumericUpDown vVitesse2;
		private MelnoBex.VLabel vLabel7;
		private MelnoBex.AvComboBoxEnum avTypeAffichage2;
		private MelnoBex.VLabel vLabel8;
		private MelnoBex.VLabel vLabel9;
		private MelnoBex.VCheckBox vCClig2;
		private MelnoBex.VNumericUpDown vCliOn2;
		private MelnoBex.VNumericUpDown vCliOff2;
		private MelnoBex.VSeparator vSeparator2;
		private MelnoBex.VSeparator vSeparator1;
		private MelnoBex.VCheckBox vCTemps;
		private MelnoBex.AvComboBoxEnum avGestion;
		private MelnoBex.VLabel vLabel12;
		private MelnoBex.VNumericUpDown vVitesseGestion;
		private MelnoBex.VLabel vLabel13;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region variables internes

		/// <summary>
		/// Tells vOk_Click whether to append the command to the list. It starts false and only
		/// LoadData changes it, so a form used without LoadData edits in place and appends nothing.
		/// </summary>
		private bool _EnCreation = false;
		/// <summary>
		/// The list that new commands are added to and that DeleteRecord removes from. Nothing in
		/// this form assigns it, so the caller must set it before a creation is validated or a
		/// delete is run.
		/// </summary>
		internal Commandes _Commandes;

		/// <summary>
		/// The command being edited. Lecture reads it into the controls, vOk_Click overwrites its
		/// fields, and GetActiveReference returns this same object.
		/// </summary>
		private CommandeAffichage _CommandeAffichage;

		#endregion

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vVitesseGestion = new MelnoBex.VNumericUpDown();
			this.vLabel13 = new MelnoBex.VLabel();
			this.vLabel12 = new MelnoBex.VLabel();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.vLabel11 = new MelnoBex.VLabel();
			this.vLabel10 = new MelnoBex.VLabel();
			this.vVitesse2 = new MelnoBex.VNumericUpDown();
			this.vLabel7 = new MelnoBex.VLabel();
			this.vLabel8 = new MelnoBex.VLabel();
			this.vLabel9 = new MelnoBex.VLabel();
			this.vCClig2 = new MelnoBex.VCheckBox();
			this.vCliOn2 = new MelnoBex.VNumericUpDown();
			this.vCliOff2 = new MelnoBex.VNumericUpDown();
			this.vVitesse1 = new MelnoBex.VNumericUpDown();
			this.vLabel6 = new MelnoBex.VLabel();
			this.vLabel5 = new MelnoBex.VLabel();
			this.vLabel4 = new MelnoBex.VLabel();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vCClig1 = new MelnoBex.VCheckBox();
			this.vCliOn1 = new MelnoBex.VNumericUpDown();
			this.vCliOff1 = new MelnoBex.VNumericUpDown();
			this.vCTemps = new MelnoBex.VCheckBox();
			this.vTemps = new MelnoBex.VNumericUpDown();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vText = new MelnoBex.VTextBox();
			this.vOk = new MelnoBex.Templates.VButtonTemplate();
			this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
			this.vCRester = new MelnoBex.VCheckBox();
			this.avGestion = new MelnoBex.AvComboBoxEnum();
			this.avTypeAffichage2 = new MelnoBex.AvComboBoxEnum();
			this.avTypeAffichage1 = new MelnoBex.AvComboBoxEnum();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vVitesseGestion);
			this.vGroupBox1.Controls.Add(this.vLabel13);
			this.vGroupBox1.Controls.Add(this.avGestion);
			this.vGroupBox1.Controls.Add(this.vLabel12);
			this.vGroupBox1.Controls.Add(this.vSeparator2);
			this.vGroupBox1.Controls.Add(this.vSeparator1);
			this.vGroupBox1.Controls.Add(this.vLabel11);
			this.vGroupBox1.Controls.Add(this.vLabel10);
			this.vGroupBox1.Controls.Add(this.vVitesse2);
			this.vGroupBox1.Controls.Add(this.vLabel7);
			this.vGroupBox1.Controls.Add(this.avTypeAffichage2);
			this.vGroupBox1.Controls.Add(this.vLabel8);
			this.vGroupBox1.Controls.Add(this.vLabel9);
			this.vGroupBox1.Controls.Add(this.vCClig2);
			this.vGroupBox1.Controls.Add(this.vCliOn2);
			this.vGroupBox1.Controls.Add(this.vCliOff2);
			this.vGroupBox1.Controls.Add(this.vVitesse1);
			this.vGroupBox1.Controls.Add(this.vLabel6);
			this.vGroupBox1.Controls.Add(this.vLabel5);
			this.vGroupBox1.Controls.Add(this.avTypeAffichage1);
			this.vGroupBox1.Controls.Add(this.vLabel4);
			this.vGroupBox1.Controls.Add(this.vLabel3);
			this.vGroupBox1.Controls.Add(this.vLabel2);
			this.vGroupBox1.Controls.Add(this.vCClig1);
			this.vGroupBox1.Controls.Add(this.vCliOn1);
			this.vGroupBox1.Controls.Add(this.vCliOff1);
			this.vGroupBox1.Controls.Add(this.vCTemps);
			this.vGroupBox1.Controls.Add(this.vTemps);
			this.vGroupBox1.Controls.Add(this.vLabel1);
			this.vGroupBox1.Controls.Add(this.vText);
			this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(709, 268);
			this.vGroupBox1.TabIndex = 6004;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Commande d\'affichage";
			this.vToolTip.SetToolTip(this.vGroupBox1, "");
			// 
			// vVitesseGestion
			// 
			this.vVitesseGestion.BackColor = System.Drawing.SystemColors.Window;
			this.vVitesseGestion.Enabled = false;
			this.vVitesseGestion.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vVitesseGestion.Increment = new decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.vVitesseGestion.Location = new System.Drawing.Point(600, 46);
			this.vVitesseGestion.Maximum = new decimal(new int[] {
																	 10000000,
																	 0,
																	 0,
																	 0});
			this.vVitesseGestion.Minimum = new decimal(new int[] {
																	 0,
																	 0,
																	 0,
																	 0});
			this.vVitesseGestion.Name = "vVitesseGestion";
			this.vVitesseGestion.SelectionLength = 0;
			this.vVitesseGestion.SelectionStart = 0;
			this.vVitesseGestion.Size = new System.Drawing.Size(100, 21);
			this.vVitesseGestion.TabIndex = 36;
			this.vToolTip.SetToolTip(this.vVitesseGestion, "");
			this.vVitesseGestion.Value = new decimal(new int[] {
																   0,
																   0,
																   0,
																   0});
			this.vVitesseGestion.ValueDouble = 0;
			this.vVitesseGestion.ValueInt = 0;
			// 
			// vLabel13
			// 
			this.vLabel13.BackColor = System.Drawing.Color.Transparent;
			this.vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel13.Location = new System.Drawing.Point(364, 46);
			this.vLabel13.Name = "vLabel13";
			this.vLabel13.Size = new System.Drawing.Size(157, 21);
			this.vLabel13.TabIndex = 35;
			this.vLabel13.Text = "Vistesse de décalage (ms)";
			this.vLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel13, "");
			// 
			// vLabel12
			// 
			this.vLabel12.AutoSize = true;
			this.vLabel12.BackColor = System.Drawing.Color.Transparent;
			this.vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel12.Location = new System.Drawing.Point(364, 19);
			this.vLabel12.Name = "vLabel12";
			this.vLabel12.Size = new System.Drawing.Size(93, 13);
			this.vLabel12.TabIndex = 33;
			this.vLabel12.Text = "Gestion des lignes";
			this.vToolTip.SetToolTip(this.vLabel12, "");
			// 
			// vSeparator2
			// 
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Location = new System.Drawing.Point(348, 120);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(10, 136);
			this.vSeparator2.TabIndex = 32;
			this.vSeparator2.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator2, "");
			this.vSeparator2.VerticalSeparator = true;
			// 
			// vSeparator1
			// 
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(9, 104);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(691, 10);
			this.vSeparator1.TabIndex = 31;
			this.vSeparator1.TabStop = false;
			this.vToolTip.SetToolTip(this.vSeparator1, "");
			// 
			// vLabel11
			// 
			this.vLabel11.AutoSize = true;
			this.vLabel11.BackColor = System.Drawing.Color.Transparent;
			this.vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel11.Location = new System.Drawing.Point(364, 123);
			this.vLabel11.Name = "vLabel11";
			this.vLabel11.Size = new System.Drawing.Size(42, 13);
			this.vLabel11.TabIndex = 30;
			this.vLabel11.Text = "Linge 2";
			this.vToolTip.SetToolTip(this.vLabel11, "");
			// 
			// vLabel10
			// 
			this.vLabel10.AutoSize = true;
			this.vLabel10.BackColor = System.Drawing.Color.Transparent;
			this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel10.Location = new System.Drawing.Point(364, 157);
			this.vLabel10.Name = "vLabel10";
			this.vLabel10.Size = new System.Drawing.Size(86, 13);
			this.vLabel10.TabIndex = 29;
			this.vLabel10.Text = "Type d\'affichage";
			this.vToolTip.SetToolTip(this.vLabel10, "");
			// 
			// vVitesse2
			// 
			this.vVitesse2.BackColor = System.Drawing.SystemColors.Window;
			this.vVitesse2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vVitesse2.Increment = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.vVitesse2.Location = new System.Drawing.Point(600, 181);
			this.vVitesse2.Maximum = new decimal(new int[] {
															   10000000,
															   0,
															   0,
															   0});
			this.vVitesse2.Minimum = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.vVitesse2.Name = "vVitesse2";
			this.vVitesse2.SelectionLength = 0;
			this.vVitesse2.SelectionStart = 0;
			this.vVitesse2.Size = new System.Drawing.Size(100, 21);
			this.vVitesse2.TabIndex = 28;
			this.vToolTip.SetToolTip(this.vVitesse2, "");
			this.vVitesse2.Value = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.vVitesse2.ValueDouble = 0;
			this.vVitesse2.ValueInt = 0;
			// 
			// vLabel7
			// 
			this.vLabel7.BackColor = System.Drawing.Color.Transparent;
			this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel7.Location = new System.Drawing.Point(364, 181);
			this.vLabel7.Name = "vLabel7";
			this.vLabel7.Size = new System.Drawing.Size(230, 21);
			this.vLabel7.TabIndex = 27;
			this.vLabel7.Text = "Vistesse de décalage (ms)";
			this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel7, "");
			// 
			// vLabel8
			// 
			this.vLabel8.BackColor = System.Drawing.Color.Transparent;
			this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel8.Location = new System.Drawing.Point(466, 235);
			this.vLabel8.Name = "vLabel8";
			this.vLabel8.Size = new System.Drawing.Size(128, 21);
			this.vLabel8.TabIndex = 25;
			this.vLabel8.Text = "Temps allumé (ms)";
			this.vLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel8, "");
			// 
			// vLabel9
			// 
			this.vLabel9.BackColor = System.Drawing.Color.Transparent;
			this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel9.Location = new System.Drawing.Point(463, 208);
			this.vLabel9.Name = "vLabel9";
			this.vLabel9.Size = new System.Drawing.Size(131, 21);
			this.vLabel9.TabIndex = 24;
			this.vLabel9.Text = "Temps intection (ms)";
			this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel9, "");
			// 
			// vCClig2
			// 
			this.vCClig2.BackColor = System.Drawing.Color.Transparent;
            this.vCClig2.ImageFromIconPack = null;
			this.vCClig2.Location = new System.Drawing.Point(364, 208);
			this.vCClig2.Name = "vCClig2";
			this.vCClig2.Size = new System.Drawing.Size(107, 21);
			this.vCClig2.TabIndex = 23;
			this.vCClig2.Text = "Clignotement";
			this.vToolTip.SetToolTip(this.vCClig2, "");
			this.vCClig2.UseVisualStyleBackColor = true;
			this.vCClig2.CheckedChanged += new System.EventHandler(this.vCClig2_CheckedChanged);
			// 
			// vCliOn2
			// 
			this.vCliOn2.BackColor = System.Drawing.SystemColors.Window;
			this.vCliOn2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCliOn2.Increment = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.vCliOn2.Location = new System.Drawing.Point(600, 235);
			this.vCliOn2.Maximum = new decimal(new int[] {
															 10000000,
															 0,
															 0,
															 0});
			this.vCliOn2.Minimum = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.vCliOn2.Name = "vCliOn2";
			this.vCliOn2.SelectionLength = 0;
			this.vCliOn2.SelectionStart = 0;
			this.vCliOn2.Size = new System.Drawing.Size(100, 21);
			this.vCliOn2.TabIndex = 22;
			this.vToolTip.SetToolTip(this.vCliOn2, "");
			this.vCliOn2.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.vCliOn2.ValueDouble = 0;
			this.vCliOn2.ValueInt = 0;
			// 
			// vCliOff2
			// 
			this.vCliOff2.BackColor = System.Drawing.SystemColors.Window;
			this.vCliOff2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCliOff2.Increment = new decimal(new int[] {
																1,
																0,
																0,
																0});
			this.vCliOff2.Location = new System.Drawing.Point(600, 208);
			this.vCliOff2.Maximum = new decimal(new int[] {
															  10000000,
															  0,
															  0,
															  0});
			this.vCliOff2.Minimum = new decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
			this.vCliOff2.Name = "vCliOff2";
			this.vCliOff2.SelectionLength = 0;
			this.vCliOff2.SelectionStart = 0;
			this.vCliOff2.Size = new System.Drawing.Size(100, 21);
			this.vCliOff2.TabIndex = 21;
			this.vToolTip.SetToolTip(this.vCliOff2, "");
			this.vCliOff2.Value = new decimal(new int[] {
															0,
															0,
															0,
															0});
			this.vCliOff2.ValueDouble = 0;
			this.vCliOff2.ValueInt = 0;
			// 
			// vVitesse1
			// 
			this.vVitesse1.BackColor = System.Drawing.SystemColors.Window;
			this.vVitesse1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vVitesse1.Increment = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.vVitesse1.Location = new System.Drawing.Point(242, 181);
			this.vVitesse1.Maximum = new decimal(new int[] {
															   10000000,
															   0,
															   0,
															   0});
			this.vVitesse1.Minimum = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.vVitesse1.Name = "vVitesse1";
			this.vVitesse1.SelectionLength = 0;
			this.vVitesse1.SelectionStart = 0;
			this.vVitesse1.Size = new System.Drawing.Size(100, 21);
			this.vVitesse1.TabIndex = 18;
			this.vToolTip.SetToolTip(this.vVitesse1, "");
			this.vVitesse1.Value = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.vVitesse1.ValueDouble = 0;
			this.vVitesse1.ValueInt = 0;
			// 
			// vLabel6
			// 
			this.vLabel6.BackColor = System.Drawing.Color.Transparent;
			this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel6.Location = new System.Drawing.Point(6, 181);
			this.vLabel6.Name = "vLabel6";
			this.vLabel6.Size = new System.Drawing.Size(233, 21);
			this.vLabel6.TabIndex = 17;
			this.vLabel6.Text = "Vistesse de décalage (ms)";
			this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel6, "");
			// 
			// vLabel5
			// 
			this.vLabel5.AutoSize = true;
			this.vLabel5.BackColor = System.Drawing.Color.Transparent;
			this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel5.Location = new System.Drawing.Point(6, 123);
			this.vLabel5.Name = "vLabel5";
			this.vLabel5.Size = new System.Drawing.Size(42, 13);
			this.vLabel5.TabIndex = 15;
			this.vLabel5.Text = "Linge 1";
			this.vToolTip.SetToolTip(this.vLabel5, "");
			// 
			// vLabel4
			// 
			this.vLabel4.AutoSize = true;
			this.vLabel4.BackColor = System.Drawing.Color.Transparent;
			this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel4.Location = new System.Drawing.Point(6, 157);
			this.vLabel4.Name = "vLabel4";
			this.vLabel4.Size = new System.Drawing.Size(86, 13);
			this.vLabel4.TabIndex = 13;
			this.vLabel4.Text = "Type d\'affichage";
			this.vToolTip.SetToolTip(this.vLabel4, "");
			// 
			// vLabel3
			// 
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(108, 235);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(128, 21);
			this.vLabel3.TabIndex = 10;
			this.vLabel3.Text = "Temps allumé (ms)";
			this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel3, "");
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(105, 208);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(131, 21);
			this.vLabel2.TabIndex = 9;
			this.vLabel2.Text = "Temps intection (ms)";
			this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vToolTip.SetToolTip(this.vLabel2, "");
			// 
			// vCClig1
			// 
			this.vCClig1.BackColor = System.Drawing.Color.Transparent;
            this.vCClig1.ImageFromIconPack = null;
			this.vCClig1.Location = new System.Drawing.Point(6, 208);
			this.vCClig1.Name = "vCClig1";
			this.vCClig1.Size = new System.Drawing.Size(107, 21);
			this.vCClig1.TabIndex = 8;
			this.vCClig1.Text = "Clignotement";
			this.vToolTip.SetToolTip(this.vCClig1, "");
			this.vCClig1.UseVisualStyleBackColor = true;
			this.vCClig1.CheckedChanged += new System.EventHandler(this.vCClig_CheckedChanged);
			// 
			// vCliOn1
			// 
			this.vCliOn1.BackColor = System.Drawing.SystemColors.Window;
			this.vCliOn1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCliOn1.Increment = new decimal(new int[] {
															   1,
															   0,
															   0,
															   0});
			this.vCliOn1.Location = new System.Drawing.Point(242, 235);
			this.vCliOn1.Maximum = new decimal(new int[] {
															 10000000,
															 0,
															 0,
															 0});
			this.vCliOn1.Minimum = new decimal(new int[] {
															 0,
															 0,
															 0,
															 0});
			this.vCliOn1.Name = "vCliOn1";
			this.vCliOn1.SelectionLength = 0;
			this.vCliOn1.SelectionStart = 0;
			this.vCliOn1.Size = new System.Drawing.Size(100, 21);
			this.vCliOn1.TabIndex = 7;
			this.vToolTip.SetToolTip(this.vCliOn1, "");
			this.vCliOn1.Value = new decimal(new int[] {
														   0,
														   0,
														   0,
														   0});
			this.vCliOn1.ValueDouble = 0;
			this.vCliOn1.ValueInt = 0;
			// 
			// vCliOff1
			// 
			this.vCliOff1.BackColor = System.Drawing.SystemColors.Window;
			this.vCliOff1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vCliOff1.Increment = new decimal(new int[] {
																1,
																0,
																0,
																0});
			this.vCliOff1.Location = new System.Drawing.Point(242, 208);
			this.vCliOff1.Maximum = new decimal(new int[] {
															  10000000,
															  0,
															  0,
															  0});
			this.vCliOff1.Minimum = new decimal(new int[] {
															  0,
															  0,
															  0,
															  0});
			this.vCliOff1.Name = "vCliOff1";
			this.vCliOff1.SelectionLength = 0;
			this.vCliOff1.SelectionStart = 0;
			this.vCliOff1.Size = new System.Drawing.Size(100, 21);
			this.vCliOff1.TabIndex = 6;
			this.vToolTip.SetToolTip(this.vCliOff1, "");
			this.vCliOff1.Value = new decimal(new int[] {
															0,
															0,
															0,
															0});
			this.vCliOff1.ValueDouble = 0;
			this.vCliOff1.ValueInt = 0;
			// 
			// vCTemps
			// 
			this.vCTemps.BackColor = System.Drawing.Color.Transparent;
            this.vCTemps.ImageFromIconPack = null;
			this.vCTemps.Location = new System.Drawing.Point(364, 73);
			this.vCTemps.Name = "vCTemps";
			this.vCTemps.Size = new System.Drawing.Size(230, 21);
			this.vCTemps.TabIndex = 5;
			this.vCTemps.Text = "Temps d\'affichage (ms)";
			this.vToolTip.SetToolTip(this.vCTemps, "");
			this.vCTemps.UseVisualStyleBackColor = true;
			this.vCTemps.CheckedChanged += new System.EventHandler(this.vCTemps_CheckedChanged);
			// 
			// vTemps
			// 
			this.vTemps.BackColor = System.Drawing.SystemColors.Window;
			this.vTemps.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vTemps.Increment = new decimal(new int[] {
															  1,
															  0,
															  0,
															  0});
			this.vTemps.Location = new System.Drawing.Point(600, 73);
			this.vTemps.Maximum = new decimal(new int[] {
															10000000,
															0,
															0,
															0});
			this.vTemps.Minimum = new decimal(new int[] {
															0,
															0,
															0,
															0});
			this.vTemps.Name = "vTemps";
			this.vTemps.SelectionLength = 0;
			this.vTemps.SelectionStart = 0;
			this.vTemps.Size = new System.Drawing.Size(100, 21);
			this.vTemps.TabIndex = 4;
			this.vToolTip.SetToolTip(this.vTemps, "");
			this.vTemps.Value = new decimal(new int[] {
														  0,
														  0,
														  0,
														  0});
			this.vTemps.ValueDouble = 0;
			this.vTemps.ValueInt = 0;
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(6, 19);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(34, 13);
			this.vLabel1.TabIndex = 2;
			this.vLabel1.Text = "Texte";
			this.vToolTip.SetToolTip(this.vLabel1, "");
			// 
			// vText
			// 
			this.vText.AcceptsReturn = true;
			this.vText.ForceColor = false;
			this.vText.Location = new System.Drawing.Point(71, 19);
			this.vText.Multiline = true;
			this.vText.Name = "vText";
			this.vText.Size = new System.Drawing.Size(271, 75);
			this.vText.TabIndex = 1;
			this.vToolTip.SetToolTip(this.vText, "");
			// 
			// vOk
			// 
			this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vOk.IconSize = 32;
			this.vOk.Image = null;
			this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vOk.ImageFromIconPack = "Ok";
			this.vOk.Location = new System.Drawing.Point(568, 286);
			this.vOk.MultiLineLabel = true;
			this.vOk.Name = "vOk";
			this.vOk.Size = new System.Drawing.Size(75, 23);
			this.vOk.TabIndex = 6005;
			this.vOk.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
			this.vOk.UseVisualStyleBackColor = true;
			this.vOk.Click += new System.EventHandler(this.vOk_Click);
			// 
			// vAnnuler
			// 
			this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vAnnuler.IconSize = 32;
			this.vAnnuler.Image = null;
			this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAnnuler.ImageFromIconPack = "Annuler";
			this.vAnnuler.Location = new System.Drawing.Point(649, 286);
			this.vAnnuler.MultiLineLabel = true;
			this.vAnnuler.Name = "vAnnuler";
			this.vAnnuler.Size = new System.Drawing.Size(75, 23);
			this.vAnnuler.TabIndex = 6006;
			this.vAnnuler.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
			this.vAnnuler.UseVisualStyleBackColor = true;
			this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
			// 
			// vCRester
			// 
			this.vCRester.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.vCRester.AutoSize = true;
			this.vCRester.BackColor = System.Drawing.Color.Transparent;
            this.vCRester.ImageFromIconPack = null;
			this.vCRester.Location = new System.Drawing.Point(12, 290);
			this.vCRester.Name = "vCRester";
			this.vCRester.Size = new System.Drawing.Size(113, 17);
			this.vCRester.TabIndex = 6007;
			this.vCRester.Text = "Rester en création";
			this.vToolTip.SetToolTip(this.vCRester, "");
			this.vCRester.UseVisualStyleBackColor = true;
			// 
			// avGestion
			// 
			this.avGestion.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avGestion.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avGestion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avGestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avGestion.DropDownWidth = 194;
			this.avGestion.Enumeration = "Parametrage.Controls.Afficheur.TypeGestionLigne";
			this.avGestion.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avGestion.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avGestion.FormattingEnabled = true;
			this.avGestion.Location = new System.Drawing.Point(504, 16);
			this.avGestion.Name = "avGestion";
			this.avGestion.Size = new System.Drawing.Size(196, 21);
			this.avGestion.TabIndex = 34;
			this.vToolTip.SetToolTip(this.avGestion, "");
			this.avGestion.SelectedIndexChanged += new System.EventHandler(this.avGestion_SelectedIndexChanged);
			// 
			// avTypeAffichage2
			// 
			this.avTypeAffichage2.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avTypeAffichage2.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avTypeAffichage2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avTypeAffichage2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avTypeAffichage2.DropDownWidth = 169;
			this.avTypeAffichage2.Enumeration = "Parametrage.Controls.Afficheur.TypeAffichage";
			this.avTypeAffichage2.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avTypeAffichage2.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avTypeAffichage2.FormattingEnabled = true;
			this.avTypeAffichage2.Location = new System.Drawing.Point(600, 154);
			this.avTypeAffichage2.Name = "avTypeAffichage2";
			this.avTypeAffichage2.Size = new System.Drawing.Size(100, 21);
			this.avTypeAffichage2.TabIndex = 26;
			this.vToolTip.SetToolTip(this.avTypeAffichage2, "");
			this.avTypeAffichage2.SelectedIndexChanged += new System.EventHandler(this.avTypeAffichage2_SelectedIndexChanged);
			// 
			// avTypeAffichage1
			// 
			this.avTypeAffichage1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
			this.avTypeAffichage1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avTypeAffichage1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avTypeAffichage1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avTypeAffichage1.DropDownWidth = 169;
			this.avTypeAffichage1.Enumeration = "Parametrage.Controls.Afficheur.TypeAffichage";
			this.avTypeAffichage1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avTypeAffichage1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avTypeAffichage1.FormattingEnabled = true;
			this.avTypeAffichage1.Location = new System.Drawing.Point(242, 154);
			this.avTypeAffichage1.Name = "avTypeAffichage1";
			this.avTypeAffichage1.Size = new System.Drawing.Size(100, 21);
			this.avTypeAffichage1.TabIndex = 14;
			this.vToolTip.SetToolTip(this.avTypeAffichage1, "");
			this.avTypeAffichage1.SelectedIndexChanged += new System.EventHandler(this.avTypeAffichage_SelectedIndexChanged);
			// 
			// FromAffichage
			// 
			this.AcceptButton = this.vOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vAnnuler;
			this.ClientSize = new System.Drawing.Size(731, 321);
			this.Controls.Add(this.vCRester);
			this.Controls.Add(this.vAnnuler);
			this.Controls.Add(this.vOk);
			this.Controls.Add(this.vGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FromAffichage";
			this.Text = "Paramétrage d\'une commande d\'affichage";
			this.vToolTip.SetToolTip(this, "");
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public CommandeAffichage CommandeAffichage
		{
			get
			{
				return _CommandeAffichage;
			}
			set
			{
				// Setting the command immediately reloads every control from it, so changes not
				// yet validated are discarded.
				_CommandeAffichage = value;
				Lecture();

			}

		}

		/// <summary>
		/// Starts from a fresh command so Lecture has values to load; LoadData later decides
		/// whether this object is kept and added, or replaced by an existing one.
		/// </summary>
		public FromAffichage()
		{
			InitializeComponent();
			// The tooltip lists the tags allowed in the text, passed through LoadPack.Translate.
			vToolTip.SetToolTip(vText, LoadPack.Translate("Balise utilisable\n<date> pour la date\n<heure> pour l'heure\n<profil> pour le nom du profil"));
			_CommandeAffichage= new CommandeAffichage();
			Lecture();

		}

		/// <summary>
		/// Edits the given command directly. A null argument makes Lecture throw.
		/// </summary>
		public FromAffichage(CommandeAffichage  CommandeAffichage)
		{
			InitializeComponent();
			vToolTip.SetToolTip(vText, LoadPack.Translate("Balise utilisable\n<date> pour la date\n<heure> pour l'heure\n<profil> pour le nom du profil"));
			_CommandeAffichage = CommandeAffichage;
			Lecture();

		}
		private void Lecture()
		{
			if (_CommandeAffichage != null)
			{
				// The stored text uses "\n" as its only line separator; splitting on it gives one
				// box line per display line. Empty parts are kept, so blank lines survive.
				vText.Lines = _CommandeAffichage.Text.Split(new string[] { "\n" }, StringSplitOptions.None);
				// The combos receive the enum values themselves, which vOk_Click and
				// PositionEnable later cast back to their enum types.
				avTypeAffichage1.SelectedItem = _CommandeAffichage.TypeAffichage1;
				vVitesse1.ValueInt = _CommandeAffichage.Defilement1;
				vCClig1.Checked = _CommandeAffichage.Clignotement1;
				vCliOff1.ValueInt = _CommandeAffichage.CliOff1;
				vCliOn1.ValueInt = _CommandeAffichage.CliOn1;
				avTypeAffichage2.SelectedItem = _CommandeAffichage.TypeAffichage2;
				vVitesse2.ValueInt = _CommandeAffichage.Defilement2;
				vCClig2.Checked = _CommandeAffichage.Clignotement2;
				vCliOff2.ValueInt = _CommandeAffichage.CliOff2;
				vCliOn2.ValueInt = _CommandeAffichage.CliOn2;
				vCTemps.Checked = _CommandeAffichage.Temps;
				vTemps.ValueInt = _CommandeAffichage.Delay;
				vVitesseGestion.ValueInt = _CommandeAffichage.DefilementGestion;
				avGestion.SelectedItem = _CommandeAffichage.TypeGestionLigne;
		
			}
			else
			{
				// The form cannot show a null command, so reading one is treated as an error
				// rather than clearing the fields.
				throw new logger.UEG_Exception(16777248,"_CommandeAffichage = null");

			}
			// Runs after every field is loaded, because enabling depends on the combos and check
			// boxes just set.
			PositionEnable();


		}


		/// <summary>
		/// vOk carries DialogResult OK, so a normal click passes the check below. Values are
		/// written into the held object itself, so a caller holding the same reference sees the
		/// edits.
		/// </summary>
		private void vOk_Click(object sender, System.EventArgs e)
		{
			// Values are copied back only when the dialog was not cancelled; closing always
			// follows.
			if (DialogResult!=DialogResult.Cancel)
			{
				// Multiline text boxes use CRLF line breaks; storing bare "\n" matches the split
				// in Lecture, so a text round-trips unchanged through load and save.
				_CommandeAffichage.Text  = vText.Text.Replace("\r\n", "\n");
				_CommandeAffichage.TypeAffichage1 = (TypeAffichage) avTypeAffichage1.SelectedItem;
				_CommandeAffichage.Defilement1 = vVitesse1.ValueInt;
				_CommandeAffichage.Clignotement1 = vCClig1.Checked;
				_CommandeAffichage.CliOff1 = vCliOff1.ValueInt;
				_CommandeAffichage.CliOn1 = vCliOn1.ValueInt;
				_CommandeAffichage.TypeAffichage2 = (TypeAffichage) avTypeAffichage2.SelectedItem;
				_CommandeAffichage.Defilement2 = vVitesse2.ValueInt;
				_CommandeAffichage.Clignotement2 = vCClig2.Checked;
				_CommandeAffichage.CliOff2 = vCliOff2.ValueInt;
				_CommandeAffichage.CliOn2 = vCliOn2.ValueInt;
				_CommandeAffichage.Temps = vCTemps.Checked;
				_CommandeAffichage.Delay = vTemps.ValueInt;
				_CommandeAffichage.DefilementGestion = vVitesseGestion.ValueInt;
				_CommandeAffichage.TypeGestionLigne = (TypeGestionLigne) avGestion.SelectedItem;
				//ajout si en création.
				if (_EnCreation)
				{
					// Only new commands are appended; an edited command is already in the list,
					// and adding it again would duplicate it.
					_Commandes.CommandeAffichages.Add(_CommandeAffichage);

				}
			}

			// The form closes whether or not values were copied.
			Close();

		}

		#region IBrowseRecordFormTemplate Membres

		/// <summary>
		/// The form serves as its own record window; Parent is not used.
		/// </summary>
		public VForm CreateRecordWindow(Form Parent)
		{
			return this;
			
		}

		/// <summary>
		/// Each reference must be a CommandeAffichage; any other type makes the cast throw. The
		/// callback runs only after all removals.
		/// </summary>
		public void DeleteRecord(object[] reference, object[] Quarantaine, EventHandler WhenFinishCall)
		{
			for (int i=0;i<reference.Length;i++)
			{
				
				_Commandes.CommandeAffichages.Remove( (CommandeAffichage)reference[i]);
				
			}
			if (WhenFinishCall!=null)
			{
				WhenFinishCall(this, EventArgs.Empty);
				
			}

		}

		/// <summary>
		/// After a validated creation this is the same object that was just appended to the list.
		/// </summary>
		public object GetActiveReference()
		{
			return _CommandeAffichage;
		}

		/// <summary>
		/// Only OK counts as validated; Cancel and None both return false.
		/// </summary>
		public bool GetIfRecordValidated()
		{
			if (DialogResult!=DialogResult.OK)
			{
				return false;
				
			}
			return true;
		}

		/// <summary>
		/// A cancelled dialog is never recalled, whatever the check box says.
		/// </summary>
		public bool GetIfWantToBeRecalled()
		{
			if (DialogResult==DialogResult.Cancel)
			{
				return false;
				
			}
			// Otherwise the answer is the check box, which holds "stay in creation" or "next line"
			// depending on the mode set in InitGetBack.
			return vCRester.Checked;
		}

		public VForm GetWindow()
		{
			return this;
		}

		/// <summary>
		/// A null or non-matching reference means creation: the form keeps the command it already
		/// holds and adds it to the list on validation. A matching reference switches to editing
		/// that object in place.
		/// </summary>
		public void LoadData(object Reference)
		{
			// Set before the type check so that any reference other than a command falls back to
			// creation mode.
			_EnCreation = true;
			if (Reference!=null)
			{
				if (Reference is CommandeAffichage)
				{
					this.CommandeAffichage = (CommandeAffichage)Reference;
					_EnCreation = false;
					// When editing, the "stay in creation" box is hidden and cleared; InitGetBack
					// then relabels it as "next line" and leaves it hidden because it is
					// unchecked.
					vCRester.Visible = false;
					vCRester.Checked = false;
				}
			}
			// InitGetBack must run after _EnCreation is settled, because it picks the check box
			// label and visibility from it. Both steps happen before ShowOwned.
			InitGetBack();
			ShowOwned();

		}

		public void SetBrowseContext(object Data)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// SetAgainFlag, SetCanGetBack and GetCanGetBack all work on the same vCRester check box
		/// that GetIfWantToBeRecalled reads.
		/// </summary>
		public void SetAgainFlag(bool Value)
		{
			vCRester.Checked = Value;
		}

		#endregion

		private void vAnnuler_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region IBrowseRecordFormTemplateContainer Membres

		public IBrowseRecordFormTemplate GetContain()
		{
			return this;
		}

		/// <summary>
		/// Replaces the caption the designer set.
		/// </summary>
		public void SetTitle(string Title)
		{
			Text = Title;
		}

		public void SetCanGetBack(bool Value)
		{
			vCRester.Checked = Value;
		}

		public bool GetCanGetBack()
		{
			return vCRester.Checked;
		}

		#endregion

		/// <summary>
		/// Snaps the value to a power of ten given by Power10.FindPower10, rewriting it only when
		/// it differs so the assignment does not retrigger needlessly.
		/// </summary>
		private void vNRound1_ValueChanged(object sender, System.EventArgs e)
		{
			VNumericUpDown aCtrl = (VNumericUpDown) sender;
			int aPn = Power10.FindPower10( aCtrl.ValueDouble );
			double aP10 = Math.Pow(10,aPn);
			if (aCtrl.ValueDouble != aP10)
			{
				aCtrl.ValueDouble = aP10;

			}

		}

		private void vCType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		#region IBrowseRecordFormTemplate Membres


		/// <summary>
		/// In creation the check box means "return to a blank form"; in editing it means "open the
		/// next selected line" and is shown only if already checked.
		/// </summary>
		public void InitGetBack()
		{
			if (_EnCreation)
			{
				vCRester.Text = LoadPack.Translate("Rester en création");
				vToolTip.SetToolTip(vCRester, LoadPack.Translate("Ordonne au programme de revenir sur une page de création vierge après la validation de celle-ci"));
				vCRester.Visible = true;
			}
			else
			{
				vCRester.Text = LoadPack.Translate("Ligne suivante");
				vToolTip.SetToolTip(vCRester, LoadPack.Translate("Ordonne au programme de revenir sur une page de modification de la ligne sélectionnée suivante après la validation de celle-ci"));
				if (vCRester.Checked)
				{
					vCRester.Visible = true;
				}
				else
				{
					vCRester.Visible = false;
				}
			}
		}
		#endregion

		/// <summary>
		/// Each handler here only reruns PositionEnable, so enabling always follows the latest
		/// choice in any combo or check box.
		/// </summary>
		private void avTypeAffichage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void vCTemps_CheckedChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void vCClig_CheckedChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void vCFondDeb_CheckedChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void vCFondFin_CheckedChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		/// <summary>
		/// Enables controls from the current choices: in independent mode each line has its own
		/// type, speed and blink settings, otherwise only the shared speed applies. The display
		/// time box always follows its check box.
		/// </summary>
		private void PositionEnable()
		{
			// The casts here and in the switches need a selected item in each combo; with none
			// selected, unboxing null throws.
			if ((TypeGestionLigne) avGestion.SelectedItem == TypeGestionLigne.UneAUne)
			{
				vVitesseGestion.Enabled = false;
				vVitesse1.Enabled = true;
				vCliOff1.Enabled = true;
				vCliOn1.Enabled = true;
				vVitesse2.Enabled = true;
				vCliOff2.Enabled = true;
				vCliOn2.Enabled = true;

				avTypeAffichage1.Enabled = true;
				avTypeAffichage2.Enabled = true;
				// Fixed layouts (left, right, centred) do not scroll, so the speed box is disabled
				// for them; every other type scrolls.
				switch ((TypeAffichage)avTypeAffichage1.SelectedItem)
				{
					case TypeAffichage.Gauche : 
					case TypeAffichage.Droite:
					case TypeAffichage.Centrer:
						vVitesse1.Enabled = false;
						break;
					default:
						vVitesse1.Enabled = true;
						break;
				} 
				// Blink on and off times are only editable while blinking is checked for that
				// line.
				vCliOff1.Enabled = vCClig1.Checked;
				vCliOn1.Enabled = vCClig1.Checked;
				switch ((TypeAffichage)avTypeAffichage2.SelectedItem)
				{
					case TypeAffichage.Gauche : 
					case TypeAffichage.Droite:
					case TypeAffichage.Centrer:
						vVitesse2.Enabled = false;
						break;
					default:
						vVitesse2.Enabled = true;
						break;
				} 
				vCliOff2.Enabled = vCClig2.Checked;
				vCliOn2.Enabled = vCClig2.Checked;
			}
			else
			{
				// Any other mode uses the shared speed only, so every per-line control, including
				// both type combos, is disabled.
				vVitesseGestion.Enabled = true;
				vVitesse1.Enabled = false;
				vCliOff1.Enabled = false;
				vCliOn1.Enabled = false;
				vVitesse2.Enabled = false;
				vCliOff2.Enabled = false;
				vCliOn2.Enabled = false;
				avTypeAffichage1.Enabled = false;
				avTypeAffichage2.Enabled = false;
			}
			// Applies in every mode, after the branch.
			vTemps.Enabled = vCTemps.Checked;
		}

		private void vCClig2_CheckedChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void avTypeAffichage2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}

		private void avGestion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PositionEnable();
		}
        #region IBrowseRecordFormTemplateContainer Membres

        public string[] No_Magasins
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
