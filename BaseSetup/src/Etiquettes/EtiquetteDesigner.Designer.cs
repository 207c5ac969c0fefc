using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ManagedReports;
using MelnoBex.Templates;

namespace BaseSetup.Etiquettes {
	public class EtiquetteDesigner : ObnoTor.VForm {
		private System.ComponentModel.IContainer components;
		private MelnoBex.VSplitContainer vSplitContainer1;


		private MelnoBex.VPanel vPanel1;
		private MelnoBex.VButton vButton1;
		private MelnoBex.VSplitContainer vSplitContainer2;
		private Listes.ListeAvecBouton listeAvecBouton1;
		private Listes.BColumnHeader bColumnHeader1;

		private DesignProgress.ObjectDesigner objectDesigner1;
		private MelnoBex.VStatusBar vStatusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private MelnoBex.VTabControl vTabControl1;
		private MelnoBex.VTabPage tabPage1;
		private MelnoBex.VTabPage tabPage2;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VButton vButton2;
		private FieldEtiquetteConfig fieldEtiquetteConfig1;

		private Listes.DragDroppers.ListDragDropper listDragDropper1;
		private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
		private MelnoBex.Templates.VButtonTemplate vValider;
		private MelnoBex.VButton vButtonDel;
		private MelnoBex.VGroupBox vGroupBox2;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VTextBox vTailleH;
		private MelnoBex.VTextBox vTailleW;
		private MelnoBex.VButton vButtonReprendre;

		#region "Dispose"

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region "Code généré par le Concepteur Windows Form"

		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vPanel1 = new MelnoBex.VPanel();
			this.objectDesigner1 = new DesignProgress.ObjectDesigner();
			this.vTabControl1 = new MelnoBex.VTabControl();
			this.tabPage1 = new MelnoBex.VTabPage();
			this.vGroupBox4 = new MelnoBex.VGroupBox();
			this.vMargeEtiquettePY = new MelnoBex.VTextBox();
			this.vMargeEtiquettePX = new MelnoBex.VTextBox();
			this.vLabel5 = new MelnoBex.VLabel();
			this.vMargeEtiquetteY = new MelnoBex.VTextBox();
			this.vMargeEtiquetteX = new MelnoBex.VTextBox();
			this.vGroupBox3 = new MelnoBex.VGroupBox();
			this.vMargePlanchePY = new MelnoBex.VTextBox();
			this.vMargePlanchePX = new MelnoBex.VTextBox();
			this.vMargePlancheY = new MelnoBex.VTextBox();
			this.vMargePlancheX = new MelnoBex.VTextBox();
			this.vLabel4 = new MelnoBex.VLabel();
			this.vGroupBox2 = new MelnoBex.VGroupBox();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vTailleH = new MelnoBex.VTextBox();
			this.vTailleW = new MelnoBex.VTextBox();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vCheckBox1 = new MelnoBex.VCheckBox();
			this.vButton2 = new MelnoBex.VButton();
			this.vLabel1 = new MelnoBex.VLabel();
			this.tabPage2 = new MelnoBex.VTabPage();
			this.vButtonDel = new MelnoBex.VButton();
			this.vSplitContainer2 = new MelnoBex.VSplitContainer();
			this.listeAvecBouton1 = new Listes.ListeAvecBouton();
			this.bColumnHeader1 = new Listes.BColumnHeader();
			this.fieldEtiquetteConfig1 = new FieldEtiquetteConfig();
			this.vButton1 = new MelnoBex.VButton();
			this.vStatusBar1 = new MelnoBex.VStatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
			this.vValider = new MelnoBex.Templates.VButtonTemplate();
			this.listDragDropper1 = new Listes.DragDroppers.ListDragDropper();
			this.vButtonReprendre = new MelnoBex.VButton();
			this.vButton3 = new MelnoBex.VButton();
			this.vPanelTestSelector = new MelnoBex.VPanel();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.vPanel1.SuspendLayout();
			this.vTabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.vGroupBox4.SuspendLayout();
			this.vGroupBox3.SuspendLayout();
			this.vGroupBox2.SuspendLayout();
			this.vGroupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.vSplitContainer2.Panel1.SuspendLayout();
			this.vSplitContainer2.Panel2.SuspendLayout();
			this.vSplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarPanel3)).BeginInit();
			this.SuspendLayout();
			//
			//vSplitContainer1
			//
			this.vSplitContainer1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
			this.vSplitContainer1.Name = "vSplitContainer1";
			//
			//vSplitContainer1.Panel1
			//
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vPanel1);
			//
			//vSplitContainer1.Panel2
			//
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.vTabControl1);
			this.vSplitContainer1.Size = new System.Drawing.Size(739, 342);
			this.vSplitContainer1.SplitterDistance = 469;
			this.vSplitContainer1.TabIndex = 1;
			this.vSplitContainer1.TabStop = false;
			//
			//vPanel1
			//
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.vPanel1.Controls.Add(this.objectDesigner1);
			this.vPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vPanel1.Location = new System.Drawing.Point(0, 0);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(469, 342);
			this.vPanel1.TabIndex = 0;
			//
			//objectDesigner1
			//
			this.objectDesigner1.BackColor = System.Drawing.SystemColors.Control;
			this.objectDesigner1.BackgroundImg = null;
			this.objectDesigner1.Cursor = System.Windows.Forms.Cursors.Cross;
			this.objectDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.objectDesigner1.Location = new System.Drawing.Point(0, 0);
			this.objectDesigner1.Name = "objectDesigner1";
			this.objectDesigner1.ShowBackground = true;
			this.objectDesigner1.Size = new System.Drawing.Size(465, 338);
			this.objectDesigner1.TabIndex = 0;
			this.objectDesigner1.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
			this.objectDesigner1.ViewMode = false;
			this.objectDesigner1.ViewportBounds = new System.Drawing.SizeF(300, 300);
			this.objectDesigner1.VisualMarge = 32;
			this.objectDesigner1.BeginRender += new DesignProgress.ObjectDesigner.ObjectDesignerRenderEventHandler(this.objectDesigner1_BeginRender);
			this.objectDesigner1.EndRender += new DesignProgress.ObjectDesigner.ObjectDesignerRenderEventHandler(this.objectDesigner1_EndRender);
			this.objectDesigner1.SelectChange += new DesignProgress.ObjectDesigner.ObjectDesignerSelectChangeEventHandler(this.objectDesigner1_SelectChange);
			this.objectDesigner1.Rendering += new DesignProgress.ObjectDesigner.ObjectDesignerRenderEventHandler(this.objectDesigner1_Rendering);
			//
			//vTabControl1
			//
			this.vTabControl1.Controls.Add(this.tabPage1);
			this.vTabControl1.Controls.Add(this.tabPage2);
			this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vTabControl1.Location = new System.Drawing.Point(0, 0);
			this.vTabControl1.Name = "vTabControl1";
			this.vTabControl1.SelectedIndex = 0;
			this.vTabControl1.Size = new System.Drawing.Size(266, 342);
			this.vTabControl1.TabIndex = 0;
			//
			//tabPage1
			//
			this.tabPage1.Controls.Add(this.vGroupBox4);
			this.tabPage1.Controls.Add(this.vGroupBox3);
			this.tabPage1.Controls.Add(this.vGroupBox2);
			this.tabPage1.Controls.Add(this.vGroupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(258, 316);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Options Etiquette";
			this.tabPage1.UseVisualStyleBackColor = true;
			//
			//vGroupBox4
			//
			this.vGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox4.Controls.Add(this.vMargeEtiquettePY);
			this.vGroupBox4.Controls.Add(this.vMargeEtiquettePX);
			this.vGroupBox4.Controls.Add(this.vLabel5);
			this.vGroupBox4.Controls.Add(this.vMargeEtiquetteY);
			this.vGroupBox4.Controls.Add(this.vMargeEtiquetteX);
			this.vGroupBox4.Location = new System.Drawing.Point(3, 218);
			this.vGroupBox4.Name = "vGroupBox4";
			this.vGroupBox4.Size = new System.Drawing.Size(249, 64);
			this.vGroupBox4.TabIndex = 3;
			this.vGroupBox4.TabStop = false;
			this.vGroupBox4.Text = "Marge d'étiquette";
			//
			//vMargeEtiquettePY
			//
			this.vMargeEtiquettePY.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargeEtiquettePY.ForceColor = false;
			this.vMargeEtiquettePY.Location = new System.Drawing.Point(189, 35);
			this.vMargeEtiquettePY.Name = "vMargeEtiquettePY";
			this.vMargeEtiquettePY.Size = new System.Drawing.Size(53, 20);
			this.vMargeEtiquettePY.TabIndex = 4;
			this.vMargeEtiquettePY.Validated += new System.EventHandler(this.vMargeEtiquettePY_Validated);
			//
			//vMargeEtiquettePX
			//
			this.vMargeEtiquettePX.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargeEtiquettePX.ForceColor = false;
			this.vMargeEtiquettePX.Location = new System.Drawing.Point(133, 35);
			this.vMargeEtiquettePX.Name = "vMargeEtiquettePX";
			this.vMargeEtiquettePX.Size = new System.Drawing.Size(53, 20);
			this.vMargeEtiquettePX.TabIndex = 3;
			this.vMargeEtiquettePX.Validated += new System.EventHandler(this.vMargeEtiquettePX_Validated);
			//
			//vLabel5
			//
			this.vLabel5.BackColor = System.Drawing.Color.Transparent;
			this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel5.Location = new System.Drawing.Point(3, 16);
			this.vLabel5.Name = "vLabel5";
			this.vLabel5.Size = new System.Drawing.Size(223, 16);
			this.vLabel5.TabIndex = 0;
			this.vLabel5.Text = "Gauche, Haute, Droite, Basse :";
			//
			//vMargeEtiquetteY
			//
			this.vMargeEtiquetteY.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargeEtiquetteY.ForceColor = false;
			this.vMargeEtiquetteY.Location = new System.Drawing.Point(77, 35);
			this.vMargeEtiquetteY.Name = "vMargeEtiquetteY";
			this.vMargeEtiquetteY.Size = new System.Drawing.Size(53, 20);
			this.vMargeEtiquetteY.TabIndex = 2;
			this.vMargeEtiquetteY.Validated += new System.EventHandler(this.vMargeEtiquetteY_Validated);
			//
			//vMargeEtiquetteX
			//
			this.vMargeEtiquetteX.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargeEtiquetteX.ForceColor = false;
			this.vMargeEtiquetteX.Location = new System.Drawing.Point(20, 35);
			this.vMargeEtiquetteX.Name = "vMargeEtiquetteX";
			this.vMargeEtiquetteX.Size = new System.Drawing.Size(53, 20);
			this.vMargeEtiquetteX.TabIndex = 1;
			this.vMargeEtiquetteX.Validated += new System.EventHandler(this.vMargeEtiquetteX_Validated);
			//
			//vGroupBox3
			//
			this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox3.Controls.Add(this.vMargePlanchePY);
			this.vGroupBox3.Controls.Add(this.vMargePlanchePX);
			this.vGroupBox3.Controls.Add(this.vMargePlancheY);
			this.vGroupBox3.Controls.Add(this.vMargePlancheX);
			this.vGroupBox3.Controls.Add(this.vLabel4);
			this.vGroupBox3.Location = new System.Drawing.Point(3, 149);
			this.vGroupBox3.Name = "vGroupBox3";
			this.vGroupBox3.Size = new System.Drawing.Size(249, 63);
			this.vGroupBox3.TabIndex = 2;
			this.vGroupBox3.TabStop = false;
			this.vGroupBox3.Text = "Marge de la planche (par défaut)";
			//
			//vMargePlanchePY
			//
			this.vMargePlanchePY.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargePlanchePY.ForceColor = false;
			this.vMargePlanchePY.Location = new System.Drawing.Point(189, 35);
			this.vMargePlanchePY.Name = "vMargePlanchePY";
			this.vMargePlanchePY.Size = new System.Drawing.Size(53, 20);
			this.vMargePlanchePY.TabIndex = 4;
			this.vMargePlanchePY.Validated += new System.EventHandler(this.vMargePlanchePY_Validated);
			//
			//vMargePlanchePX
			//
			this.vMargePlanchePX.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargePlanchePX.ForceColor = false;
			this.vMargePlanchePX.Location = new System.Drawing.Point(133, 35);
			this.vMargePlanchePX.Name = "vMargePlanchePX";
			this.vMargePlanchePX.Size = new System.Drawing.Size(53, 20);
			this.vMargePlanchePX.TabIndex = 3;
			this.vMargePlanchePX.Validated += new System.EventHandler(this.vMargePlanchePX_Validated);
			//
			//vMargePlancheY
			//
			this.vMargePlancheY.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargePlancheY.ForceColor = false;
			this.vMargePlancheY.Location = new System.Drawing.Point(77, 35);
			this.vMargePlancheY.Name = "vMargePlancheY";
			this.vMargePlancheY.Size = new System.Drawing.Size(53, 20);
			this.vMargePlancheY.TabIndex = 2;
			this.vMargePlancheY.Validated += new System.EventHandler(this.vMargePlancheY_Validated);
			//
			//vMargePlancheX
			//
			this.vMargePlancheX.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vMargePlancheX.ForceColor = false;
			this.vMargePlancheX.Location = new System.Drawing.Point(20, 35);
			this.vMargePlancheX.Name = "vMargePlancheX";
			this.vMargePlancheX.Size = new System.Drawing.Size(53, 20);
			this.vMargePlancheX.TabIndex = 1;
			this.vMargePlancheX.Validated += new System.EventHandler(this.vMargePlancheX_Validated);
			//
			//vLabel4
			//
			this.vLabel4.BackColor = System.Drawing.Color.Transparent;
			this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel4.Location = new System.Drawing.Point(3, 16);
			this.vLabel4.Name = "vLabel4";
			this.vLabel4.Size = new System.Drawing.Size(223, 16);
			this.vLabel4.TabIndex = 0;
			this.vLabel4.Text = "Gauche, Haute, Droite, Basse :";
			//
			//vGroupBox2
			//
			this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox2.Controls.Add(this.vLabel3);
			this.vGroupBox2.Controls.Add(this.vTailleH);
			this.vGroupBox2.Controls.Add(this.vTailleW);
			this.vGroupBox2.Location = new System.Drawing.Point(3, 96);
			this.vGroupBox2.Name = "vGroupBox2";
			this.vGroupBox2.Size = new System.Drawing.Size(249, 47);
			this.vGroupBox2.TabIndex = 1;
			this.vGroupBox2.TabStop = false;
			this.vGroupBox2.Text = "Taille de l'étiquette (mm)";
			//
			//vLabel3
			//
			this.vLabel3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vLabel3.AutoSize = true;
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(150, 22);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(12, 13);
			this.vLabel3.TabIndex = 1;
			this.vLabel3.Text = "x";
			//
			//vTailleH
			//
			this.vTailleH.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vTailleH.ForceColor = false;
			this.vTailleH.Location = new System.Drawing.Point(168, 19);
			this.vTailleH.Name = "vTailleH";
			this.vTailleH.Size = new System.Drawing.Size(75, 20);
			this.vTailleH.TabIndex = 2;
			this.vTailleH.Validated += new System.EventHandler(this.vTailleH_Validated);
			//
			//vTailleW
			//
			this.vTailleW.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vTailleW.ForceColor = false;
			this.vTailleW.Location = new System.Drawing.Point(70, 19);
			this.vTailleW.Name = "vTailleW";
			this.vTailleW.Size = new System.Drawing.Size(74, 20);
			this.vTailleW.TabIndex = 0;
			this.vTailleW.Validated += new System.EventHandler(this.vTailleW_Validated);
			//
			//vGroupBox1
			//
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vCheckBox1);
			this.vGroupBox1.Controls.Add(this.vButton2);
			this.vGroupBox1.Controls.Add(this.vLabel1);
			this.vGroupBox1.Location = new System.Drawing.Point(3, 6);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(249, 84);
			this.vGroupBox1.TabIndex = 0;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Image calque";
			//
			//vCheckBox1
			//
			this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBox1.Checked = true;
			this.vCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vCheckBox1.ImageFromIconPack = null;
			this.vCheckBox1.Location = new System.Drawing.Point(9, 59);
			this.vCheckBox1.Name = "vCheckBox1";
			this.vCheckBox1.Size = new System.Drawing.Size(126, 20);
			this.vCheckBox1.TabIndex = 1;
			this.vCheckBox1.Text = "&Montrer le calque";
			this.vCheckBox1.UseVisualStyleBackColor = true;
			this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
			//
			//vButton2
			//
			this.vButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vButton2.IconSize = 32;
			this.vButton2.ImageFromIconPack = null;
			this.vButton2.Location = new System.Drawing.Point(168, 55);
			this.vButton2.MultiLineLabel = true;
			this.vButton2.Name = "vButton2";
			this.vButton2.Size = new System.Drawing.Size(75, 23);
			this.vButton2.TabIndex = 2;
			this.vButton2.Text = "&Changer";
			this.vButton2.UseVisualStyleBackColor = true;
			this.vButton2.Click += new System.EventHandler(this.vButton2_Click);
			//
			//vLabel1
			//
			this.vLabel1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(6, 16);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(237, 48);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = "Le calque est une image de fonds qui vous permet d'aligner vos éléments par trans" +
			"parence";
			//
			//tabPage2
			//
			this.tabPage2.Controls.Add(this.vButtonDel);
			this.tabPage2.Controls.Add(this.vSplitContainer2);
			this.tabPage2.Controls.Add(this.vButton1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(258, 316);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Eléments";
			this.tabPage2.UseVisualStyleBackColor = true;
			//
			//vButtonDel
			//
			this.vButtonDel.Enabled = false;
			this.vButtonDel.IconSize = 32;
			this.vButtonDel.ImageFromIconPack = null;
			this.vButtonDel.Location = new System.Drawing.Point(0, 6);
			this.vButtonDel.MultiLineLabel = true;
			this.vButtonDel.Name = "vButtonDel";
			this.vButtonDel.Size = new System.Drawing.Size(75, 23);
			this.vButtonDel.TabIndex = 3;
			this.vButtonDel.Text = "&Supprimer";
			this.vButtonDel.UseVisualStyleBackColor = true;
			this.vButtonDel.Click += new System.EventHandler(this.vButtonDel_Click);
			//
			//vSplitContainer2
			//
			this.vSplitContainer2.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.vSplitContainer2.Location = new System.Drawing.Point(0, 32);
			this.vSplitContainer2.Name = "vSplitContainer2";
			this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			//
			//vSplitContainer2.Panel1
			//
			this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel1.Controls.Add(this.listeAvecBouton1);
			//
			//vSplitContainer2.Panel2
			//
			this.vSplitContainer2.Panel2.AutoScroll = true;
			this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer2.Panel2.Controls.Add(this.fieldEtiquetteConfig1);
			this.vSplitContainer2.Size = new System.Drawing.Size(243, 280);
			this.vSplitContainer2.SplitterDistance = 101;
			this.vSplitContainer2.TabIndex = 2;
			this.vSplitContainer2.TabStop = false;
			//
			//listeAvecBouton1
			//
			this.listeAvecBouton1.AllowDrop = true;
			this.listeAvecBouton1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.listeAvecBouton1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.listeAvecBouton1.BCreer = null;
			this.listeAvecBouton1.BModifier = null;
			this.listeAvecBouton1.BSelect = null;
			this.listeAvecBouton1.BSupprimer = null;
			this.listeAvecBouton1.ColorDisable = System.Drawing.SystemColors.GrayText;
			this.listeAvecBouton1.ColorFondTotal = System.Drawing.SystemColors.Window;
			this.listeAvecBouton1.ColorGrille = System.Drawing.Color.LightGray;
			this.listeAvecBouton1.ColorPreSelectFond = System.Drawing.Color.FromArgb(233, 242, 250);
			this.listeAvecBouton1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
			this.listeAvecBouton1.ColorSelectFond = System.Drawing.Color.FromArgb(189, 219, 248);
			this.listeAvecBouton1.ColorTotal = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.Columns.AddRange(new Listes.BColumnHeader[] {this.bColumnHeader1});
			this.listeAvecBouton1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listeAvecBouton1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.listeAvecBouton1.Location = new System.Drawing.Point(0, 0);
			this.listeAvecBouton1.Name = "listeAvecBouton1";
			this.listeAvecBouton1.SelectNiveauTree = 0;
			this.listeAvecBouton1.Size = new System.Drawing.Size(243, 101);
			this.listeAvecBouton1.TabIndex = 1;
			this.listeAvecBouton1.TailleHeader = 20;
			this.listeAvecBouton1.Tailleligne = 18;
			this.listeAvecBouton1.TailleSupHeader = 20;
			this.listeAvecBouton1.Text = "listeAvecBouton1";
			this.listeAvecBouton1.TreeColumn = null;
			this.listeAvecBouton1.TypeFormSaisie = "";
			this.listeAvecBouton1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeAvecBouton1_SelectedIndexChanged);
			//
			//bColumnHeader1
			//
			this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
			this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bColumnHeader1.IconPackImg = null;
			this.bColumnHeader1.ListView = this.listeAvecBouton1;
			this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.bColumnHeader1.Text = "Objet graphique";
			this.bColumnHeader1.Width = 200;
			//
			//fieldEtiquetteConfig1
			//
			this.fieldEtiquetteConfig1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.fieldEtiquetteConfig1.BackColor = System.Drawing.SystemColors.Control;
			this.fieldEtiquetteConfig1.Location = new System.Drawing.Point(2, 1);
			this.fieldEtiquetteConfig1.MinimumSize = new Size(226, 662);
			this.fieldEtiquetteConfig1.Name = "fieldEtiquetteConfig1";
			this.fieldEtiquetteConfig1.Size = new System.Drawing.Size(226, 760);
			this.fieldEtiquetteConfig1.TabIndex = 0;
			this.fieldEtiquetteConfig1.NameValueChanged += new System.EventHandler(this.fieldEtiquetteConfig1_NameValueChanged);
			this.fieldEtiquetteConfig1.ValueChanged += new System.EventHandler(this.fieldEtiquetteConfig1_ValueChanged);
			this.fieldEtiquetteConfig1.DataUIDChanged += new System.EventHandler(this.fieldEtiquetteConfig1_DataUIDChanged);
			this.fieldEtiquetteConfig1.RefLibValueChanged += new System.EventHandler(this.fieldEtiquetteConfig1_RefLibValueChanged);
			//
			//vButton1
			//
			this.vButton1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.vButton1.IconSize = 32;
			this.vButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButton1.ImageFromIconPack = "Creer";
			this.vButton1.Location = new System.Drawing.Point(114, 6);
			this.vButton1.MultiLineLabel = true;
			this.vButton1.Name = "vButton1";
			this.vButton1.Size = new System.Drawing.Size(129, 23);
			this.vButton1.TabIndex = 0;
			this.vButton1.Text = "Ajouter un élément";
			this.vButton1.UseVisualStyleBackColor = true;
			this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
			//
			//vStatusBar1
			//
			this.vStatusBar1.Location = new System.Drawing.Point(0, 392);
			this.vStatusBar1.Name = "vStatusBar1";
			this.vStatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {this.statusBarPanel1, this.statusBarPanel2, this.statusBarPanel3});
			this.vStatusBar1.ShowPanels = true;
			this.vStatusBar1.Size = new System.Drawing.Size(763, 22);
			this.vStatusBar1.TabIndex = 7;
			this.vStatusBar1.Text = "vStatusBar1";
			//
			//statusBarPanel1
			//
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Text = "-";
			this.statusBarPanel1.Width = 200;
			//
			//statusBarPanel2
			//
			this.statusBarPanel2.MinWidth = 100;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Text = "-";
			this.statusBarPanel2.Width = 200;
			//
			//statusBarPanel3
			//
			this.statusBarPanel3.Name = "statusBarPanel3";
			this.statusBarPanel3.Text = "-";
			this.statusBarPanel3.Width = 200;
			//
			//timer1
			//
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			//
			//vButtonTemplate1
			//
			this.vButtonTemplate1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonTemplate1.IconSize = 32;
			this.vButtonTemplate1.Image = null;
			this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButtonTemplate1.ImageFromIconPack = "Annuler";
			this.vButtonTemplate1.Location = new System.Drawing.Point(676, 360);
			this.vButtonTemplate1.MultiLineLabel = true;
			this.vButtonTemplate1.Name = "vButtonTemplate1";
			this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
			this.vButtonTemplate1.TabIndex = 6;
			this.vButtonTemplate1.Text = "&Annuler";
			this.vToolTip.SetToolTip(this.vButtonTemplate1, "Annule la modification des données et revient aux valeurs précédentes");
			this.vButtonTemplate1.UseVisualStyleBackColor = true;
			this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
			//
			//vValider
			//
			this.vValider.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.vValider.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vValider.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vValider.IconSize = 32;
			this.vValider.Image = null;
			this.vValider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vValider.ImageFromIconPack = "Ok";
			this.vValider.Location = new System.Drawing.Point(595, 360);
			this.vValider.MultiLineLabel = true;
			this.vValider.Name = "vValider";
			this.vValider.Size = new System.Drawing.Size(75, 23);
			this.vValider.TabIndex = 5;
			this.vValider.Text = "&Valider";
			this.vToolTip.SetToolTip(this.vValider, "Valide les modifications et ferme la fenêtre");
			this.vValider.UseVisualStyleBackColor = true;
			this.vValider.Click += new System.EventHandler(this.vButtonTemplate2_Click);
			//
			//listDragDropper1
			//
			this.listDragDropper1.ParentListView = this.listeAvecBouton1;
			this.listDragDropper1.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
			this.listDragDropper1.DragDropCompletedSuccessfully += new System.Windows.Forms.DragEventHandler(this.listDragDropper1_DragDropCompletedSuccessfully);
			//
			//vButtonReprendre
			//
			this.vButtonReprendre.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.vButtonReprendre.IconSize = 32;
			this.vButtonReprendre.ImageFromIconPack = null;
			this.vButtonReprendre.Location = new System.Drawing.Point(514, 360);
			this.vButtonReprendre.MultiLineLabel = true;
			this.vButtonReprendre.Name = "vButtonReprendre";
			this.vButtonReprendre.Size = new System.Drawing.Size(75, 23);
			this.vButtonReprendre.TabIndex = 4;
			this.vButtonReprendre.Text = "Reprendre";
			this.vToolTip.SetToolTip(this.vButtonReprendre, "Reprendre une étiquette spécifique");
			this.vButtonReprendre.UseVisualStyleBackColor = true;
			this.vButtonReprendre.Click += new System.EventHandler(this.vButtonReprendre_Click);
			//
			//vButton3
			//
			this.vButton3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.vButton3.IconSize = 32;
			this.vButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vButton3.ImageFromIconPack = "imprimer";
			this.vButton3.Location = new System.Drawing.Point(433, 360);
			this.vButton3.MultiLineLabel = true;
			this.vButton3.Name = "vButton3";
			this.vButton3.Size = new System.Drawing.Size(75, 23);
			this.vButton3.TabIndex = 3;
			this.vButton3.Text = "Tester";
			this.vButton3.UseVisualStyleBackColor = true;
			this.vButton3.Click += new System.EventHandler(this.vButton3_Click);
			//
			//vPanelTestSelector
			//
			this.vPanelTestSelector.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.vPanelTestSelector.BackColor = System.Drawing.SystemColors.Control;
			this.vPanelTestSelector.Location = new System.Drawing.Point(14, 360);
			this.vPanelTestSelector.Name = "vPanelTestSelector";
			this.vPanelTestSelector.Size = new System.Drawing.Size(413, 23);
			this.vPanelTestSelector.TabIndex = 8;
			//
			//EtiquetteDesigner
			//
			this.AcceptButton = this.vValider;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vButtonTemplate1;
			this.ClientSize = new System.Drawing.Size(763, 414);
			this.Controls.Add(this.vPanelTestSelector);
			this.Controls.Add(this.vButton3);
			this.Controls.Add(this.vButtonReprendre);
			this.Controls.Add(this.vValider);
			this.Controls.Add(this.vButtonTemplate1);
			this.Controls.Add(this.vStatusBar1);
			this.Controls.Add(this.vSplitContainer1);
			this.MinimumSize = new System.Drawing.Size(749, 447);
			this.Name = "EtiquetteDesigner";
			this.Text = "Concepteur d'étiquettes";
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.vPanel1.ResumeLayout(false);
			this.vTabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.vGroupBox4.ResumeLayout(false);
			this.vGroupBox4.PerformLayout();
			this.vGroupBox3.ResumeLayout(false);
			this.vGroupBox3.PerformLayout();
			this.vGroupBox2.ResumeLayout(false);
			this.vGroupBox2.PerformLayout();
			this.vGroupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.vSplitContainer2.Panel1.ResumeLayout(false);
			this.vSplitContainer2.Panel2.ResumeLayout(false);
			this.vSplitContainer2.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)(this.statusBarPanel1) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)(this.statusBarPanel2) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)(this.statusBarPanel3) ).EndInit();
			this.ResumeLayout(false);
		}
		private MelnoBex.VGroupBox vGroupBox3;
		private MelnoBex.VGroupBox vGroupBox4;
		private MelnoBex.VTextBox vMargeEtiquetteY;
		private MelnoBex.VTextBox vMargeEtiquetteX;
		private MelnoBex.VTextBox vMargePlancheY;
		private MelnoBex.VTextBox vMargePlancheX;
		private MelnoBex.VLabel vLabel4;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.VTextBox vMargePlanchePY;
		private MelnoBex.VTextBox vMargePlanchePX;
		private MelnoBex.VTextBox vMargeEtiquettePY;
		private MelnoBex.VTextBox vMargeEtiquettePX;
		private MelnoBex.VCheckBox vCheckBox1;

		#endregion

		private EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche _TypePlancheDesign;
		public EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche TypeEtiquette
		{
			get {
				return _TypePlancheDesign;
			}
			set {
				this._TypePlancheDesign = value;
				this._PlancheAttr = EditionsSpec.Etiquettes.PlancheEtiquettes.PlancheAttribute.ReturnAttribute(_TypePlancheDesign);
			}
		}

		private EditionsSpec.Etiquettes.PlancheEtiquettes.PlancheAttribute _PlancheAttr;

		private ManagedReports.Elements.EMElementsCollection _CollectionToShow = new ManagedReports.Elements.EMElementsCollection();

		public EtiquetteDesigner() : this(EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche.Article)
		{
		}

		private readonly string _LocalizedMp = LoadResources.LoadPack.Translate("Coordonnées : {0:n2} x {1:n2} mm");
		private readonly string _LocalizedSize = LoadResources.LoadPack.Translate("Taille sélection : {0:n2} x {1:n2} mm");


		private VReport.Etiquette.EtiquetteData _DatasMapping = VReport.Etiquette.EtiquetteData.None;

		private VReport.Etiquette.Etiquette _CurrentFormatEtiquette;

		public VReport.Etiquette.Etiquette FormatEtiquette
		{
			get {
				return _CurrentFormatEtiquette;
			}
			set {
				this.LoadFormat(value);
			}
		}

		private bool _Inited;
		private TestSelectors.ITestSelector _Testeur;
		private bool _ReadOnly;
		private MelnoBex.VButton vButton3;
		private MelnoBex.VPanel vPanelTestSelector;
		private VReport.Etiquette.EtiquetteField l_hover;

		public EtiquetteDesigner(EditionsSpec.Etiquettes.PlancheEtiquettes.TypePlanche Type)
		{
			InitializeComponent();
			this.vButton3.Enabled = false;
			this.TypeEtiquette = Type;
			switch (_PlancheAttr.EtiquetteType)
			{
				case RepCommon.TypeEtiquette.Article:
					_Testeur = new TestSelectors.Article();
					break;
				case RepCommon.TypeEtiquette.Client:
					_Testeur = new TestSelectors.Client();
					break;
				default:
					throw new NotSupportedException();
			}
			var ctrl = (Control)_Testeur;
			ctrl.Dock = DockStyle.Fill;
			this.vPanelTestSelector.Controls.Add(ctrl);
			_Testeur.ExampleChanged += _Testeur_ExampleChanged;
			this.listeAvecBouton1.ThreadStart = FillList;
			this.fieldEtiquetteConfig1._EMCollection = this._CollectionToShow;
			this.Shown += EtiquetteDesigner_Shown;

			JaldaNex.JaldaNex currentLicence = LienSGBDM.SGBDM.Replicateur.CurrentLicence;
			bool allRights = LienSGBDM.SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.Designer_Etiquettes);
			if (!allRights || currentLicence == null || !currentLicence.ContainsAll(JaldaNex.JaldaNexOptions.OptionCreateEtiquette)) {
				this.MakeReadOnly();
			}

			if (currentLicence == null || currentLicence.GetOption(JaldaNex.JaldaNexOptions.OptionCreateEtiquette) != "2") {
				this.vGroupBox1.Enabled = false;
				this.vGroupBox2.Enabled = false;
			}

			this.LoadFormat(new VReport.Etiquette.Etiquette());
		}

		public void MakeReadOnly()
		{
			_ReadOnly = true;
			this.vValider.Enabled = false;
			this.vButtonReprendre.Enabled = false;
			this.vGroupBox1.Enabled = false;
			this.vGroupBox2.Enabled = false;
			this.vGroupBox3.Enabled = false;
			this.vGroupBox4.Enabled = false;
			this.objectDesigner1.ViewMode = true;
			this.fieldEtiquetteConfig1.Enabled = false;
			this.vButton1.Enabled = false;
			this.vButtonDel.Enabled = false;
		}
		private void _Testeur_ExampleChanged(TestSelectors.ITestSelector TestSelector)
		{
			if (TestSelector.No_Test == "") {
				this.vButton3.Enabled = false;
			} else {
				this.vButton3.Enabled = true;
				ReloadExample();
			}
		}

		private void EtiquetteDesigner_Shown(object sender, System.EventArgs e)
		{
			DesignProgress.Traitment tt = new DesignProgress.Traitment();
			tt.Title = LoadResources.LoadPack.Translate("Chargement des élements d'éditions");
			tt.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Chargement des éléments depuis la base"),
				LoadResources.LoadPack.Translate("Le programme charge les données depuis la base et les met en forme..."), false));
			tt.TraitmentProc += items_load_TraitmentProc;
			tt.TraitmentComplete += items_load_TraitmentComplete;
			tt.BeginExecute(this);
		}

		private void items_load_TraitmentComplete(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			_Testeur.GoExample();
		}

		private void items_load_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			RepCommon.InfoTables dbis = LienSGBDM.SGBDM.ListeConnexions.BaseSchema;
			this._CollectionToShow.Clear();
			foreach (ManagedReports.Elements.EMElement el in ManagedReports.Elements.EMElementsCollection.GetGeneralCollection(Source, LienSGBDM.SGBDM.ListeConnexions, null)) {
				bool ok = true;
				foreach (ManagedReports.Elements.EMSQLField sf in el.SqlFields) {
					foreach (string tb in sf.NeededTables) {
						try {
							bool tbok = false;
							foreach (string root in _PlancheAttr.RootTables) {
								if ((dbis.GetShortestLeftJoins(root, tb).Trim().Length != 0)) {
									tbok = true;
									break;
								}
							}
							if (!tbok) {
								ok = false;
								break;
							}
						} catch (Exception ex) {
							logger.RensarenLogs.logs.AddWarning(ex);
							ok = false;
							break;
						}
					}
					if (!ok)
						break;
				}
				if (ok)
					this._CollectionToShow.Add(el);
			}
			//On charge l'affichage pour l'exemple
			_Testeur.InitExample(Source);
			_Inited = true;
		}

		private void FillList(ref Listes.BListViewItem Selected, Listes.BListViewItemCollection Collect)
		{
			Listes.BListViewItem t;
			foreach (VReport.Etiquette.EtiquetteField field in _CurrentFormatEtiquette._Fields) {
				t = new Listes.BListViewItem(new Listes.BListViewModule(field.Name), new Listes.BListViewModule(field));
				Collect.Add(t);
			}
		}

		public void LoadFormat(VReport.Etiquette.Etiquette FormatEtiquette)
		{
			_CurrentFormatEtiquette = (VReport.Etiquette.Etiquette)TemplateObjet.AutoObject.StaticClone(FormatEtiquette);
			objectDesigner1.BackgroundImg = _CurrentFormatEtiquette.BackgroundHelped;

			this.vTailleW.Text = Convert.ToString(FormatEtiquette.EtiquetteSize.Width);
			this.vTailleH.Text = Convert.ToString(FormatEtiquette.EtiquetteSize.Height);
			this.vMargeEtiquetteX.Text = Convert.ToString(FormatEtiquette.EtiquetteMargins.Left);
			this.vMargeEtiquetteY.Text = Convert.ToString(FormatEtiquette.EtiquetteMargins.Top);
			this.vMargeEtiquettePX.Text = Convert.ToString(FormatEtiquette.EtiquetteMargins.Right);
			this.vMargeEtiquettePY.Text = Convert.ToString(FormatEtiquette.EtiquetteMargins.Bottom);
			this.vMargePlancheX.Text = Convert.ToString(FormatEtiquette.PlancheMargins.Left);
			this.vMargePlancheY.Text = Convert.ToString(FormatEtiquette.PlancheMargins.Top);
			this.vMargePlanchePX.Text = Convert.ToString(FormatEtiquette.PlancheMargins.Right);
			this.vMargePlanchePY.Text = Convert.ToString(FormatEtiquette.PlancheMargins.Bottom);


			objectDesigner1.ViewportBounds = new SizeF((float)PdfSharp.Drawing.XUnit.FromMillimeter(_CurrentFormatEtiquette.EtiquetteSize.Width).Point, (float)PdfSharp.Drawing.XUnit.FromMillimeter(_CurrentFormatEtiquette.EtiquetteSize.Height).Point);
			objectDesigner1.Objects.Clear();
			objectDesigner1.Objects.AddRange(_CurrentFormatEtiquette.Fields);
			listeAvecBouton1.GeneListe();
			ReloadPreview();
		}

		public void ReloadPreview()
		{
			objectDesigner1.Refresh();
		}

		private void objectDesigner1_BeginRender(DesignProgress.ObjectDesigner Designer, PdfSharp.Drawing.XGraphics Graph)
		{
			_CurrentFormatEtiquette.BeginRender();
		}

		private void objectDesigner1_EndRender(DesignProgress.ObjectDesigner Designer, PdfSharp.Drawing.XGraphics Graph)
		{
			_CurrentFormatEtiquette.EndRender();
		}

		private void objectDesigner1_Rendering(DesignProgress.ObjectDesigner Designer, PdfSharp.Drawing.XGraphics Graph)
		{
			Dictionary<string, Image> _TempFiles = new Dictionary<string, Image>();
			_CurrentFormatEtiquette.Render(Graph, 0, 0, _DatasMapping, true, ref _TempFiles);
			foreach (string fp in _TempFiles.Keys) {
				try {
					System.IO.File.Delete(fp);
				} catch {
				}
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			PointF p = objectDesigner1.RealMousePosition;
			PdfSharp.Drawing.XUnit x = PdfSharp.Drawing.XUnit.FromPoint(p.X);
			p.X = (float)x.Millimeter;
			p.Y = (float)PdfSharp.Drawing.XUnit.FromPoint(p.Y).Millimeter;

			VReport.Etiquette.EtiquetteField h = (VReport.Etiquette.EtiquetteField)objectDesigner1.HoverObject;
			if (l_hover != h) {
				if (h != null) {
					statusBarPanel1.Text = h.Name;
				} else {
					statusBarPanel1.Text = "-";
				}
				l_hover = h;
			}

			VReport.Etiquette.EtiquetteField a = (VReport.Etiquette.EtiquetteField)objectDesigner1.SelectedObject;
			if (a != null) {
				statusBarPanel2.Text = string.Format(_LocalizedSize, a.Bounds.Width, a.Bounds.Height);
			} else {
				statusBarPanel2.Text = "-";
			}
			statusBarPanel3.Text = string.Format(_LocalizedMp, p.X, p.Y);
		}

		private void vButton2_Click(object sender, System.EventArgs e)
		{
			DesignProgress.Cadreur tmp = new DesignProgress.Cadreur();
			tmp.SetSnapSize(GetIdealSize());
			tmp.ApresParentReactive += cadreur_ApresParentReactive;
			tmp.ShowOwned(this);
		}

		private System.Drawing.Size GetIdealSize()
		{
			var s = _CurrentFormatEtiquette.EtiquetteSize;
			return new Size((int)(s.Width / 10.0f * objectDesigner1.DpiX / 2.54F),
				(int)(_CurrentFormatEtiquette.EtiquetteSize.Height / 10.0f * objectDesigner1.DpiY / 2.54F));
		}

		private void cadreur_ApresParentReactive(object sender, System.EventArgs e)
		{
			DesignProgress.Cadreur s = (DesignProgress.Cadreur)sender;
			if (s.DialogResult == System.Windows.Forms.DialogResult.OK) {
				_CurrentFormatEtiquette.BackgroundHelped = s.GetFinalImage(new Size(0, 0), true);
				objectDesigner1.BackgroundImg = _CurrentFormatEtiquette.BackgroundHelped;
				this.Invalidate();
			}
		}

		private void listeAvecBouton1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((listeAvecBouton1.Selected > -1) & (listeAvecBouton1.Selected < listeAvecBouton1.Items.Count)) {
				fieldEtiquetteConfig1.Enabled = !_ReadOnly;
				VReport.Etiquette.EtiquetteField Field = (VReport.Etiquette.EtiquetteField)listeAvecBouton1.Items[listeAvecBouton1.Selected].data[1].donnee;
				fieldEtiquetteConfig1.SetField(Field);
				vButtonDel.Enabled = !_ReadOnly;
				objectDesigner1.SelectObject(Field);
			} else {
				fieldEtiquetteConfig1.Enabled = false;
				vButtonDel.Enabled = false;
			}
		}

		private void fieldEtiquetteConfig1_ValueChanged(object sender, System.EventArgs e)
		{
			ReloadPreview();
		}

		private void fieldEtiquetteConfig1_NameValueChanged(object sender, System.EventArgs e)
		{
			listeAvecBouton1.GeneListe();
		}

		private void vButton1_Click(object sender, System.EventArgs e)
		{
			CreateNewField();
		}

		private VReport.Etiquette.EtiquetteField CreateNewField()
		{
			VReport.Etiquette.EtiquetteField Field = new VReport.Etiquette.EtiquetteField();
			Field.Bounds = new RectangleF(0F, 0F, _CurrentFormatEtiquette.EtiquetteSize.Width / 4F, _CurrentFormatEtiquette.EtiquetteSize.Height / 4F);
			_CurrentFormatEtiquette.AddField(Field);
			listeAvecBouton1.Selected = listeAvecBouton1.Items.Count;
			listeAvecBouton1.GeneListe();
			objectDesigner1.Objects.Add(Field);
			objectDesigner1.SelectObject(Field);
			return Field;
		}

		private void listDragDropper1_DragDropCompletedSuccessfully(object sender, System.Windows.Forms.DragEventArgs e)
		{
			int i = 1;
			foreach (Listes.BListViewItem item in listeAvecBouton1.Items) {
				VReport.Etiquette.EtiquetteField Field = (VReport.Etiquette.EtiquetteField)item.data[1].donnee;
				Field.Order = i;
				i++;
			}
			_CurrentFormatEtiquette.ReOrderFields();
			listeAvecBouton1.GeneListe();

			objectDesigner1.Objects.Clear();
			objectDesigner1.Objects.AddRange(_CurrentFormatEtiquette.Fields);
			objectDesigner1.Invalidate();
		}

		private void vButtonTemplate1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void vButtonTemplate2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void vButtonDel_Click(object sender, System.EventArgs e)
		{
			if ((listeAvecBouton1.Selected > -1) & (listeAvecBouton1.Selected < listeAvecBouton1.Items.Count)) {
				VReport.Etiquette.EtiquetteField Field = (VReport.Etiquette.EtiquetteField)listeAvecBouton1.Items[listeAvecBouton1.Selected].data[1].donnee;
				listeAvecBouton1.Items.RemoveAt(listeAvecBouton1.Selected);
				objectDesigner1.Objects.Remove(Field);
				objectDesigner1.SelectObject(null);
				_CurrentFormatEtiquette.RemoveField(Field);
				objectDesigner1.Invalidate();
			}
		}

		private void objectDesigner1_SelectChange(DesignProgress.ObjectDesigner Designer, TemplateObjet.Interfaces.IObjectDesignable Selected)
		{
			int i = 0;
			foreach (Listes.BListViewItem item in listeAvecBouton1.Items) {
				if (item.data[1].donnee == objectDesigner1.SelectedObject) {
					listeAvecBouton1.Selected = i;
					break;
				}
				i++;
			}
		}

		private void ReloadExample()
		{
			if (_Testeur.No_Test != "" && _Inited) {
				DesignProgress.Traitment tt = new DesignProgress.Traitment();
				tt.Title = LoadResources.LoadPack.Translate("Calcul de l'exemple...");
				tt.TraitmentProc += example_load_TraitmentProc;
				tt.TraitmentComplete += example_load_TraitmentComplete;
				tt.BeginExecute(this);
			}

		}

		private void example_load_TraitmentComplete(DesignProgress.Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			objectDesigner1.Invalidate();
		}

		private void example_load_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
		{
			EditionsSpec.Etiquettes.PlancheEtiquettes p = EditionsSpec.Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlancheByTypeEtq(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, _CurrentFormatEtiquette, _TypePlancheDesign, _PlancheAttr.EtiquetteType, "'1'", new string[] { _Testeur.No_Test });
			// The sheet adds its own elements ({ETIQ_NO_OBJECT}, ...) to the collection it computes on: it
			// works on a copy, so that the element list offers the bricks alone.
			ManagedReports.Elements.EMElementsCollection briques = new ManagedReports.Elements.EMElementsCollection();
			foreach (ManagedReports.Elements.EMElement el in _CollectionToShow)
				briques.Add(el);
			p.EMCollection = briques;
			VReport.Formaters.VReportFormater f = p.Build(LienSGBDM.SGBDM.ListeConnexions, Source, LoadResources.LoadPack.CurrentCulture);
			if (f != null && f.BaseDataSet != null && f.BaseDataSet is VReport.Etiquette.PlancheEtiquettesDataSet) {
				VReport.Etiquette.PlancheEtiquettesDataSet p2 = (VReport.Etiquette.PlancheEtiquettesDataSet)f.BaseDataSet;
				VReport.Etiquette.PlancheEtiquettesDataSet.CoupleEtiquetteData Readed = p2.Read();
				if (Readed != null && Readed.Data != null) {
					this._DatasMapping = Readed.Data;
				} else {
					_DatasMapping = VReport.Etiquette.EtiquetteData.None;
				}
			} else {
				_DatasMapping = VReport.Etiquette.EtiquetteData.None;
			}
		}

		private void fieldEtiquetteConfig1_DataUIDChanged(object sender, System.EventArgs e)
		{
			ReloadExample();
		}

		private void vTailleH_Validated(object sender, System.EventArgs e)
		{
			try {
				_CurrentFormatEtiquette.EtiquetteSize = new SizeF(Convert.ToSingle(vTailleW.Text), Convert.ToSingle(vTailleH.Text));
				objectDesigner1.ViewportBounds = new SizeF((float)PdfSharp.Drawing.XUnit.FromMillimeter(_CurrentFormatEtiquette.EtiquetteSize.Width).Point, (float)PdfSharp.Drawing.XUnit.FromMillimeter(_CurrentFormatEtiquette.EtiquetteSize.Height).Point);
				ReloadPreview();
			} catch {
			}
		}

		private void vTailleW_Validated(object sender, System.EventArgs e)
		{
			vTailleH_Validated(sender, e);
		}

		private void vButtonReprendre_Click(object sender, System.EventArgs e)
		{
			ParamEtiquettes t = new ParamEtiquettes();
			t.SetEtiquetteRestriction(_PlancheAttr.EtiquetteType);
			t.OnSelect += etiq_OnSelect;
			t.ShowOwned();
		}

		private void etiq_OnSelect(object source, Listes.BrowseEventDataArgs e)
		{
			ParamEtiquettes Browser = (ParamEtiquettes)source;
			if (Browser.SelectedNo != null) {
				EtiquetteChooser chooser = new EtiquetteChooser(_PlancheAttr.EtiquetteType);
				chooser.NoEtiquette = Convert.ToString(Browser.SelectedNo);
				chooser.ApresParentReactive += chooser_ApresParentReactive;
				chooser.ShowOwned(this);
			}
		}

		private void chooser_ApresParentReactive(object sender, System.EventArgs e)
		{
			EtiquetteChooser b = (EtiquetteChooser)sender;
			if (b.SelectedEtiquette != null) {
				this.LoadFormat(b.SelectedEtiquette);
			}
		}

		private void fieldEtiquetteConfig1_RefLibValueChanged(object sender, System.EventArgs e)
		{
			ReloadExample();
		}
		private void fieldEtiquetteConfig1_Load(object sender, System.EventArgs e)
		{
		}

		private void vMargePlancheX_Validated(object sender, System.EventArgs e)
		{
			try {
				_CurrentFormatEtiquette.PlancheMargins = new System.Drawing.Printing.Margins(Convert.ToInt32(vMargePlancheX.Text), Convert.ToInt32(vMargePlanchePX.Text), Convert.ToInt32(vMargePlancheY.Text), Convert.ToInt32(vMargePlanchePY.Text));
			} catch {
			}
		}

		private void vMargePlancheY_Validated(object sender, System.EventArgs e)
		{
			vMargePlancheX_Validated(sender, e);
		}

		private void vMargeEtiquetteX_Validated(object sender, System.EventArgs e)
		{
			try {
				_CurrentFormatEtiquette.EtiquetteMargins = new System.Drawing.Printing.Margins(Convert.ToInt32(vMargeEtiquetteX.Text), Convert.ToInt32(vMargeEtiquettePX.Text), Convert.ToInt32(vMargeEtiquetteY.Text), Convert.ToInt32(vMargeEtiquettePY.Text));
			} catch {
			}
		}

		private void vMargeEtiquetteY_Validated(object sender, System.EventArgs e)
		{
			vMargeEtiquetteX_Validated(sender, e);
		}

		private void vMargePlanchePX_Validated(object sender, System.EventArgs e)
		{
			vMargePlancheX_Validated(sender, e);
		}

		private void vMargePlanchePY_Validated(object sender, System.EventArgs e)
		{
			vMargePlancheX_Validated(sender, e);
		}

		private void vMargeEtiquettePX_Validated(object sender, System.EventArgs e)
		{
			vMargeEtiquetteX_Validated(sender, e);
		}

		private void vMargeEtiquettePY_Validated(object sender, System.EventArgs e)
		{
			vMargeEtiquetteX_Validated(sender, e);
		}
		private void vCheckBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			objectDesigner1.ShowBackground = vCheckBox1.Checked;
		}

		private void vButton3_Click(object sender, System.EventArgs e)
		{
			var p = EditionsSpec.Etiquettes.PlancheEtiquettes.GetPlancheFromTypePlancheByTypeEtq(Parametre.CurrentUser.Params, LienSGBDM.SGBDM.ListeConnexions, (VReport.Etiquette.Etiquette)TemplateObjet.AutoObject.StaticClone(_CurrentFormatEtiquette), _TypePlancheDesign, _PlancheAttr.EtiquetteType, "'50'", new string[] { _Testeur.No_Test });
			p.ConfigurationTravail.DecalageLine = 0;
			p.ConfigurationTravail.DecalageColumn = 0;
			p.ConfigurationTravail.CalculOptions |= RepCommon.PlancheEtiquettesOptions.Marquee;
			p.SetName(LoadResources.LoadPack.Translate("Planche d'étiquettes de test"));

			LienSGBDM.Impressions.VReporter.BuildAndPreview(this, p, LoadResources.LoadPack.CurrentCulture);
		}
	}
}
