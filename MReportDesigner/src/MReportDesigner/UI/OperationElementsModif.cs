/*
 * Edits one operation element of the report designer, stored as XML in the mr_element table.
 * ReceiptSQLData parses the xml_def column into _element and pushes its values into the controls.
 * After that, the event handlers write control changes straight back into _element, and the add
 * and update instructions are built from that same object. The formula box is stored in an encoded
 * form that FactorizeFormula builds from the variables listed in bListViewVar, and a timer delays
 * the compile check in CheckFormula until typing pauses. _GeneralElementCollection is filled
 * before the base load and grows as variables are picked, and LinkWithContext resolves the element
 * against it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.CodeDom.Compiler;
using MelnoBex;
using MelnoBex.Templates;
using TemplateRecord;
using LienSGBDM;
using RepGestionBase.Replication;
using ObnoTor;
using Listes;
using TemplateObjet.ParamsControl;
using MReportDesigner.CodeEcriture;
using DesignProgress;
using RepGestionSQL;
using static RepCommon.ProcedureFormatage;
using TemplateObjet;
using VReport.Constantes;
using RenraLix;
using VReport;
using DynamicCodes;
using ManagedReports.Elements;
using ManagedReports.Constantes;

namespace MReportDesigner.UI
{
	/// <summary>
	/// Its overrides supply the titles, instructions, data reception and validation for the
	/// RecordSQLObject base, while every edit is kept in the single _element object.
	/// </summary>
	public class OperationElementsModif : RecordSQLObject
	{
        /// <summary>
        /// Designer component container, released in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The element being edited. It starts as a new EMOperationElement for creation and is
        /// replaced by the parsed XML in ReceiptSQLData. Handlers change it in place, and the
        /// insert and update instructions read it.
        /// </summary>
        private EMOperationElement _element = new EMOperationElement();
        /// <summary>
        /// Context of known SQL elements used by LinkWithContext. The field is readonly, so the
        /// same instance is kept for the panel's lifetime. LoadingData passes it to
        /// GetGeneralCollection, and Window_OnSelect adds to it.
        /// </summary>
        readonly private EMElementsCollection _GeneralElementCollection = new EMElementsCollection();

		private VGroupBox vGroupMain;
        private RenraLixLangue vTextBoxTitle;
        private AvLangage vComboBoxLangue;
        private VLabel vLabel1;
        private RenraLixLangue vTextBoxLegend;
        private RenraLixLangue vTextBoxDesc;
        private VLabel vLabel4;
        private VLabel vLabel3;
        private VLabel vLabel2;
        private VTabControl vTabControl1;
        private VTabPage vTabPage1;
        private VLabel vLabel6;
        private AvComboBoxEnum vComboBoxTD;
        private VTabPage vTabPage3;
        private VLabel vLabel5;
        private VButtonTemplate vButtonTemplateSupLibs;
        private VButtonTemplate vButtonTemplateModifLibs;
        private VButtonTemplate vButtonTemplateCreateLibs;
        private BListView bListViewLibs;
        private BColumnHeader bColumnHeader1;
        private BColumnHeader bColumnHeader2;
        private VTabPage vTabPage2;
        private VGroupBox vGroupBox3;
        private VGroupBox vGroupBox2;
        private BListView bListViewVar;
        private VGroupBox vGroupBox1;
        private VTextBox vTextBoxFormula;
        private VLabel vLabelFormulaErr;
        private VLabel vLabel8;
        private VButtonTemplate vButtonTemplateDel;
        private VButtonTemplate vButtonTemplateAdd;
        private VTimer vTimerFormula;
        private BColumnHeader bColumnHeader3;
        private BColumnHeader bColumnHeader4;
        private VLabel vLabelInfo;
        private BColumnHeader bColumnHeader5;
        private BColumnHeader bColumnHeader6;
        private VLabel vLabel7;
        private AvComboBoxEnum avComboBoxEnum1;
        private VLabel vLabelComboEnum;
        private MReportDesigner.UI.Elements.ComboEnums comboEnums1;
        private VButton vButtonUse;
        private VCheckBox vCheckBoxHandleNull;
        private BColumnHeader bColumnHeader7;
        private VLabel vLabel9;
        private AvComboBoxEnum avComboBoxEnumClass;
        private VTextBox vTextBoxQua;
        private VLabel vLabel13;
        /// <summary>
        /// Set only by SetReadOnly and never reset. The selection handlers and EnableDisableLibs
        /// consult it before enabling any edit button.
        /// </summary>
        private bool _ReadOnly;

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then defers to the base
		/// class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Besides the layout, this sets the record binding: table mr_element, id column
		/// no_mr_element, and a SqlSelect whose second column, xml_def, is what ReceiptSQLData
		/// parses. It also wires the change handlers through which control edits flow into
		/// _element.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationElementsModif));
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTextBoxLegend = new RenraLix.RenraLixLangue();
            this.vComboBoxLangue = new RenraLix.AvLangage();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBoxDesc = new RenraLix.RenraLixLangue();
            this.vTextBoxTitle = new RenraLix.RenraLixLangue();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vLabel9 = new MelnoBex.VLabel();
            this.avComboBoxEnumClass = new MelnoBex.AvComboBoxEnum();
            this.vCheckBoxHandleNull = new MelnoBex.VCheckBox();
            this.vLabelComboEnum = new MelnoBex.VLabel();
            this.vLabel7 = new MelnoBex.VLabel();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.vComboBoxTD = new MelnoBex.AvComboBoxEnum();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.vButtonTemplateSupLibs = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateModifLibs = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCreateLibs = new MelnoBex.Templates.VButtonTemplate();
            this.bListViewLibs = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader7 = new Listes.BColumnHeader();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.vLabelFormulaErr = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vButtonUse = new MelnoBex.VButton();
            this.vButtonTemplateDel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateAdd = new MelnoBex.Templates.VButtonTemplate();
            this.bListViewVar = new Listes.BListView();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bColumnHeader6 = new Listes.BColumnHeader();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabelInfo = new MelnoBex.VLabel();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vTextBoxFormula = new MelnoBex.VTextBox();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.vTimerFormula = new MelnoBex.VTimer();
            this.vTextBoxQua = new MelnoBex.VTextBox();
            this.vLabel13 = new MelnoBex.VLabel();
            this.comboEnums1 = new MReportDesigner.UI.Elements.ComboEnums();
            this.vGroupMain.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // VObjectTable
            // 
            this.TableSchema.Table = "mr_element";
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxLegend);
            this.vGroupMain.Controls.Add(this.vLabel1);
            this.vGroupMain.Controls.Add(this.vTextBoxDesc);
            this.vGroupMain.Controls.Add(this.vTextBoxTitle);
            this.vGroupMain.Controls.Add(this.vLabel4);
            this.vGroupMain.Controls.Add(this.vComboBoxLangue);
            this.vGroupMain.Controls.Add(this.vLabel3);
            this.vGroupMain.Controls.Add(this.vLabel2);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(569, 151);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Informations";
            // 
            // vTextBoxLegend
            // 
            this.vTextBoxLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxLegend.ForceColor = false;
            this.vTextBoxLegend.LangageSelector = this.vComboBoxLangue;
            this.vTextBoxLegend.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("vTextBoxLegend.LangElement")));
            this.vTextBoxLegend.Location = new System.Drawing.Point(9, 118);
            this.vTextBoxLegend.Name = "vTextBoxLegend";
            this.vTextBoxLegend.Size = new System.Drawing.Size(552, 20);
            this.vTextBoxLegend.TabIndex = 5;
            // 
            // vComboBoxLangue
            // 
            this.vComboBoxLangue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vComboBoxLangue.BackColor = System.Drawing.SystemColors.Control;
            this.vComboBoxLangue.Location = new System.Drawing.Point(404, 22);
            this.vComboBoxLangue.MaximumSize = new System.Drawing.Size(4000, 21);
            this.vComboBoxLangue.MinimumSize = new System.Drawing.Size(100, 21);
            this.vComboBoxLangue.Name = "vComboBoxLangue";
            this.vComboBoxLangue.Size = new System.Drawing.Size(157, 21);
            this.vComboBoxLangue.TabIndex = 7;
            this.vComboBoxLangue.TypeList = RenraLix.AvLangage.AvLangageType.RensarenLanguages;
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(139, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(259, 30);
            this.vLabel1.TabIndex = 6;
            this.vLabel1.Text = "Sélectionnez ici la &langue pour laquelle vous voulez définir les textes suivants" +
                " :";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vTextBoxDesc
            // 
            this.vTextBoxDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDesc.ForceColor = false;
            this.vTextBoxDesc.LangageSelector = this.vComboBoxLangue;
            this.vTextBoxDesc.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("vTextBoxDesc.LangElement")));
            this.vTextBoxDesc.Location = new System.Drawing.Point(141, 74);
            this.vTextBoxDesc.Name = "vTextBoxDesc";
            this.vTextBoxDesc.Size = new System.Drawing.Size(420, 20);
            this.vTextBoxDesc.TabIndex = 3;
            // 
            // vTextBoxTitle
            // 
            this.vTextBoxTitle.ForceColor = false;
            this.vTextBoxTitle.LangageSelector = this.vComboBoxLangue;
            this.vTextBoxTitle.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("vTextBoxTitle.LangElement")));
            this.vTextBoxTitle.Location = new System.Drawing.Point(9, 74);
            this.vTextBoxTitle.Name = "vTextBoxTitle";
            this.vTextBoxTitle.Size = new System.Drawing.Size(126, 20);
            this.vTextBoxTitle.TabIndex = 1;
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 102);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(162, 13);
            this.vLabel4.TabIndex = 4;
            this.vLabel4.Text = "&Légende à mettre sur les éditions";
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(138, 57);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(128, 13);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "&Nom complet de l\'élément";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 57);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(114, 14);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "&Titre dans les éditions";
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(0, 157);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(569, 213);
            this.vTabControl1.TabIndex = 1;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vTextBoxQua);
            this.vTabPage1.Controls.Add(this.vLabel13);
            this.vTabPage1.Controls.Add(this.vLabel9);
            this.vTabPage1.Controls.Add(this.avComboBoxEnumClass);
            this.vTabPage1.Controls.Add(this.vCheckBoxHandleNull);
            this.vTabPage1.Controls.Add(this.vLabelComboEnum);
            this.vTabPage1.Controls.Add(this.comboEnums1);
            this.vTabPage1.Controls.Add(this.vLabel7);
            this.vTabPage1.Controls.Add(this.avComboBoxEnum1);
            this.vTabPage1.Controls.Add(this.vComboBoxTD);
            this.vTabPage1.Controls.Add(this.vLabel6);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPage1.Size = new System.Drawing.Size(561, 187);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Utilisation";
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(263, 12);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(248, 19);
            this.vLabel9.TabIndex = 8;
            this.vLabel9.Text = "Classe de l\'élément (classification) :";
            this.vLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avComboBoxEnumClass
            // 
            this.avComboBoxEnumClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumClass.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumClass.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumClass.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumClass.DropDownWidth = 105;
            this.avComboBoxEnumClass.Enumeration = "ManagedReports.Constantes.EMElementClass, ManagedReports";
            this.avComboBoxEnumClass.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumClass.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumClass.FormattingEnabled = true;
            this.avComboBoxEnumClass.Location = new System.Drawing.Point(263, 34);
            this.avComboBoxEnumClass.Name = "avComboBoxEnumClass";
            this.avComboBoxEnumClass.Size = new System.Drawing.Size(177, 21);
            this.avComboBoxEnumClass.TabIndex = 9;
            this.avComboBoxEnumClass.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumClass_SelectedIndexChanged);
            // 
            // vCheckBoxHandleNull
            // 
            this.vCheckBoxHandleNull.AutoSize = true;
            this.vCheckBoxHandleNull.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxHandleNull.ImageFromIconPack = null;
            this.vCheckBoxHandleNull.Location = new System.Drawing.Point(9, 164);
            this.vCheckBoxHandleNull.Name = "vCheckBoxHandleNull";
            this.vCheckBoxHandleNull.Size = new System.Drawing.Size(302, 17);
            this.vCheckBoxHandleNull.TabIndex = 6;
            this.vCheckBoxHandleNull.Text = "La fonction gère elle-même les valeurs non existantes (null)";
            this.vCheckBoxHandleNull.UseVisualStyleBackColor = true;
            this.vCheckBoxHandleNull.CheckedChanged += new System.EventHandler(this.vCheckBoxHandleNull_CheckedChanged);
            // 
            // vLabelComboEnum
            // 
            this.vLabelComboEnum.BackColor = System.Drawing.Color.Transparent;
            this.vLabelComboEnum.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelComboEnum.Location = new System.Drawing.Point(6, 107);
            this.vLabelComboEnum.Name = "vLabelComboEnum";
            this.vLabelComboEnum.Size = new System.Drawing.Size(163, 18);
            this.vLabelComboEnum.TabIndex = 4;
            this.vLabelComboEnum.Text = "Type d\'é&numération :";
            this.vLabelComboEnum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(6, 12);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(262, 19);
            this.vLabel7.TabIndex = 0;
            this.vLabel7.Text = "&Cet élément est généralement préconisé pour :";
            this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 211;
            this.avComboBoxEnum1.Enumeration = "ManagedReports.Constantes.EMElementUsingMode, ManagedReports";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(9, 34);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(221, 21);
            this.avComboBoxEnum1.TabIndex = 1;
            this.avComboBoxEnum1.SelectedValueChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedValueChanged);
            // 
            // vComboBoxTD
            // 
            this.vComboBoxTD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vComboBoxTD.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTD.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTD.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTD.DropDownWidth = 106;
            this.vComboBoxTD.Enumeration = "VReport.Constantes.ElementFieldType, VReport";
            this.vComboBoxTD.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTD.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTD.FormattingEnabled = true;
            this.vComboBoxTD.Location = new System.Drawing.Point(9, 80);
            this.vComboBoxTD.Name = "vComboBoxTD";
            this.vComboBoxTD.Size = new System.Drawing.Size(221, 21);
            this.vComboBoxTD.TabIndex = 3;
            this.vComboBoxTD.SelectedIndexChanged += new System.EventHandler(this.vComboBoxTD_SelectedIndexChanged);
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(3, 58);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(262, 19);
            this.vLabel6.TabIndex = 2;
            this.vLabel6.Text = "Type de données &représentées par cet élément :";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.vButtonTemplateSupLibs);
            this.vTabPage3.Controls.Add(this.vButtonTemplateModifLibs);
            this.vTabPage3.Controls.Add(this.vButtonTemplateCreateLibs);
            this.vTabPage3.Controls.Add(this.bListViewLibs);
            this.vTabPage3.Controls.Add(this.vLabel5);
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(561, 187);
            this.vTabPage3.TabIndex = 2;
            this.vTabPage3.Text = "Libellés";
            // 
            // vButtonTemplateSupLibs
            // 
            this.vButtonTemplateSupLibs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateSupLibs.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplateSupLibs.Enabled = false;
            this.vButtonTemplateSupLibs.IconSize = 32;
            this.vButtonTemplateSupLibs.Image = null;
            this.vButtonTemplateSupLibs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateSupLibs.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateSupLibs.Location = new System.Drawing.Point(170, 161);
            this.vButtonTemplateSupLibs.MultiLineLabel = true;
            this.vButtonTemplateSupLibs.Name = "vButtonTemplateSupLibs";
            this.vButtonTemplateSupLibs.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateSupLibs.TabIndex = 4;
            this.vButtonTemplateSupLibs.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplateSupLibs, "Supprime l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateSupLibs.UseVisualStyleBackColor = true;
            this.vButtonTemplateSupLibs.Click += new System.EventHandler(this.vButtonTemplateSupLibs_Click);
            // 
            // vButtonTemplateModifLibs
            // 
            this.vButtonTemplateModifLibs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateModifLibs.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonTemplateModifLibs.Enabled = false;
            this.vButtonTemplateModifLibs.IconSize = 32;
            this.vButtonTemplateModifLibs.Image = null;
            this.vButtonTemplateModifLibs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateModifLibs.ImageFromIconPack = "Modifier";
            this.vButtonTemplateModifLibs.Location = new System.Drawing.Point(89, 161);
            this.vButtonTemplateModifLibs.MultiLineLabel = true;
            this.vButtonTemplateModifLibs.Name = "vButtonTemplateModifLibs";
            this.vButtonTemplateModifLibs.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateModifLibs.TabIndex = 3;
            this.vButtonTemplateModifLibs.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonTemplateModifLibs, "Modifie l\'enregistrement actuellement sélectionné");
            this.vButtonTemplateModifLibs.UseVisualStyleBackColor = true;
            this.vButtonTemplateModifLibs.Click += new System.EventHandler(this.vButtonTemplateModifLibs_Click);
            // 
            // vButtonTemplateCreateLibs
            // 
            this.vButtonTemplateCreateLibs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateCreateLibs.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vButtonTemplateCreateLibs.IconSize = 32;
            this.vButtonTemplateCreateLibs.Image = null;
            this.vButtonTemplateCreateLibs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCreateLibs.ImageFromIconPack = "Creer";
            this.vButtonTemplateCreateLibs.Location = new System.Drawing.Point(11, 161);
            this.vButtonTemplateCreateLibs.MultiLineLabel = true;
            this.vButtonTemplateCreateLibs.Name = "vButtonTemplateCreateLibs";
            this.vButtonTemplateCreateLibs.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCreateLibs.TabIndex = 2;
            this.vButtonTemplateCreateLibs.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCreateLibs, "Crée un nouvel enregistrement");
            this.vButtonTemplateCreateLibs.UseVisualStyleBackColor = true;
            this.vButtonTemplateCreateLibs.Click += new System.EventHandler(this.vButtonTemplateCreateLibs_Click);
            // 
            // bListViewLibs
            // 
            this.bListViewLibs.AllowDrop = true;
            this.bListViewLibs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewLibs.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewLibs.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewLibs.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewLibs.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewLibs.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewLibs.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewLibs.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewLibs.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewLibs.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewLibs.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader7});
            this.bListViewLibs.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewLibs.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewLibs.Location = new System.Drawing.Point(11, 43);
            this.bListViewLibs.Name = "bListViewLibs";
            this.bListViewLibs.Size = new System.Drawing.Size(536, 112);
            this.bListViewLibs.TabIndex = 1;
            this.bListViewLibs.TailleHeader = 20;
            this.bListViewLibs.Tailleligne = 18;
            this.bListViewLibs.TailleSupHeader = 20;
            this.bListViewLibs.Text = "bListViewLibs";
            this.bListViewLibs.TreeColumn = null;
            this.bListViewLibs.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewLibs_SelectedIndexChanged);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 0;
            this.bColumnHeader1.ListView = this.bListViewLibs;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader1.Text = "Libellé";
            this.bColumnHeader1.Width = 150;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.bListViewLibs;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader2.Text = "Requête";
            this.bColumnHeader2.Width = 200;
            // 
            // bColumnHeader7
            // 
            this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader7.IconPackImg = null;
            this.bColumnHeader7.ListView = this.bListViewLibs;
            this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader7.Text = "GUID";
            this.bColumnHeader7.Width = 0;
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(8, 10);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(408, 29);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "Indiquez ici les requêtes disponibles pour rétribuer le libellé des données en r" +
                "éférences";
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vGroupBox3);
            this.vTabPage2.Controls.Add(this.vGroupBox2);
            this.vTabPage2.Controls.Add(this.vGroupBox1);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(561, 187);
            this.vTabPage2.TabIndex = 3;
            this.vTabPage2.Text = "Formule";
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vLabelFormulaErr);
            this.vGroupBox3.Location = new System.Drawing.Point(3, 125);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(333, 59);
            this.vGroupBox3.TabIndex = 3;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Validité de la formule";
            // 
            // vLabelFormulaErr
            // 
            this.vLabelFormulaErr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelFormulaErr.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFormulaErr.ColorFix = true;
            this.vLabelFormulaErr.ForeColor = System.Drawing.Color.Firebrick;
            this.vLabelFormulaErr.Location = new System.Drawing.Point(6, 16);
            this.vLabelFormulaErr.Name = "vLabelFormulaErr";
            this.vLabelFormulaErr.Size = new System.Drawing.Size(321, 40);
            this.vLabelFormulaErr.TabIndex = 0;
            this.vLabelFormulaErr.Text = "Votre formule a été validée";
            this.vLabelFormulaErr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vButtonUse);
            this.vGroupBox2.Controls.Add(this.vButtonTemplateDel);
            this.vGroupBox2.Controls.Add(this.vButtonTemplateAdd);
            this.vGroupBox2.Controls.Add(this.bListViewVar);
            this.vGroupBox2.Location = new System.Drawing.Point(336, 3);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(221, 181);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Variables";
            // 
            // vButtonUse
            // 
            this.vButtonUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonUse.Enabled = false;
            this.vButtonUse.IconSize = 32;
            this.vButtonUse.ImageFromIconPack = null;
            this.vButtonUse.Location = new System.Drawing.Point(6, 153);
            this.vButtonUse.MultiLineLabel = true;
            this.vButtonUse.Name = "vButtonUse";
            this.vButtonUse.Size = new System.Drawing.Size(39, 23);
            this.vButtonUse.TabIndex = 3;
            this.vButtonUse.Text = "<<";
            this.vButtonUse.UseVisualStyleBackColor = true;
            this.vButtonUse.Click += new System.EventHandler(this.vButtonUse_Click);
            // 
            // vButtonTemplateDel
            // 
            this.vButtonTemplateDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplateDel.IconSize = 32;
            this.vButtonTemplateDel.Image = null;
            this.vButtonTemplateDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateDel.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateDel.Location = new System.Drawing.Point(132, 153);
            this.vButtonTemplateDel.MultiLineLabel = true;
            this.vButtonTemplateDel.Name = "vButtonTemplateDel";
            this.vButtonTemplateDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateDel.TabIndex = 2;
            this.vButtonTemplateDel.Text = "&Supprimer";
            this.vButtonTemplateDel.UseVisualStyleBackColor = true;
            this.vButtonTemplateDel.Click += new System.EventHandler(this.vButtonTemplateDel_Click);
            // 
            // vButtonTemplateAdd
            // 
            this.vButtonTemplateAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateAdd.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Select;
            this.vButtonTemplateAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateAdd.IconSize = 32;
            this.vButtonTemplateAdd.Image = null;
            this.vButtonTemplateAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateAdd.ImageFromIconPack = "Modifier";
            this.vButtonTemplateAdd.Location = new System.Drawing.Point(51, 153);
            this.vButtonTemplateAdd.MultiLineLabel = true;
            this.vButtonTemplateAdd.Name = "vButtonTemplateAdd";
            this.vButtonTemplateAdd.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateAdd.TabIndex = 1;
            this.vButtonTemplateAdd.Text = "A&jouter";
            this.vButtonTemplateAdd.UseVisualStyleBackColor = true;
            this.vButtonTemplateAdd.Click += new System.EventHandler(this.vButtonTemplateAdd_Click);
            // 
            // bListViewVar
            // 
            this.bListViewVar.AllowDrop = true;
            this.bListViewVar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewVar.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewVar.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewVar.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewVar.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewVar.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewVar.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewVar.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewVar.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewVar.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewVar.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader5,
            this.bColumnHeader6});
            this.bListViewVar.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewVar.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewVar.Location = new System.Drawing.Point(6, 19);
            this.bListViewVar.Name = "bListViewVar";
            this.bListViewVar.Size = new System.Drawing.Size(209, 128);
            this.bListViewVar.TabIndex = 0;
            this.bListViewVar.TailleHeader = 20;
            this.bListViewVar.Tailleligne = 18;
            this.bListViewVar.TailleSupHeader = 20;
            this.bListViewVar.Text = "bListView1";
            this.bListViewVar.TreeColumn = null;
            this.bListViewVar.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewVar_SelectedIndexChanged);
            this.bListViewVar.DoubleClick += new System.EventHandler(this.bListViewVar_DoubleClick);
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ImageIndex = 0;
            this.bColumnHeader5.ListView = this.bListViewVar;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader5.Text = "Donnée";
            this.bColumnHeader5.Width = 100;
            // 
            // bColumnHeader6
            // 
            this.bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader6.IconPackImg = null;
            this.bColumnHeader6.ListView = this.bListViewVar;
            this.bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader6.Text = "Type";
            this.bColumnHeader6.Width = 80;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabelInfo);
            this.vGroupBox1.Controls.Add(this.vLabel8);
            this.vGroupBox1.Controls.Add(this.vTextBoxFormula);
            this.vGroupBox1.Location = new System.Drawing.Point(5, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(331, 116);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Formule mathématique";
            // 
            // vLabelInfo
            // 
            this.vLabelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelInfo.BackColor = System.Drawing.Color.Transparent;
            this.vLabelInfo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelInfo.Location = new System.Drawing.Point(6, 83);
            this.vLabelInfo.Name = "vLabelInfo";
            this.vLabelInfo.Size = new System.Drawing.Size(319, 30);
            this.vLabelInfo.TabIndex = 2;
            this.vLabelInfo.Text = "Ajouter vos variables sur le panneau de droite ->";
            this.vLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel8
            // 
            this.vLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(6, 19);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(319, 14);
            this.vLabel8.TabIndex = 0;
            this.vLabel8.Text = "Utilisez les noms de la liste de droite pour faire votre formule :";
            // 
            // vTextBoxFormula
            // 
            this.vTextBoxFormula.AcceptsReturn = true;
            this.vTextBoxFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxFormula.ForceColor = false;
            this.vTextBoxFormula.Location = new System.Drawing.Point(6, 36);
            this.vTextBoxFormula.Multiline = true;
            this.vTextBoxFormula.Name = "vTextBoxFormula";
            this.vTextBoxFormula.Size = new System.Drawing.Size(319, 44);
            this.vTextBoxFormula.TabIndex = 1;
            this.vTextBoxFormula.TextChanged += new System.EventHandler(this.vTextBoxFormula_TextChanged);
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.FormatChamp = Listes.ColumnCasing.Upper;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader3.Width = 200;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bColumnHeader4.Width = 180;
            // 
            // vTimerFormula
            // 
            this.vTimerFormula.Tick += new System.EventHandler(this.vTimerFormula_Tick);
            // 
            // vTextBoxQua
            // 
            this.vTextBoxQua.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxQua.ForceColor = false;
            this.vTextBoxQua.Location = new System.Drawing.Point(266, 97);
            this.vTextBoxQua.Multiline = true;
            this.vTextBoxQua.Name = "vTextBoxQua";
            this.vTextBoxQua.Size = new System.Drawing.Size(289, 52);
            this.vTextBoxQua.TabIndex = 11;
            this.vTextBoxQua.TextChanged += new System.EventHandler(this.vTextBoxQua_TextChanged);
            // 
            // vLabel13
            // 
            this.vLabel13.BackColor = System.Drawing.Color.Transparent;
            this.vLabel13.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel13.Location = new System.Drawing.Point(263, 63);
            this.vLabel13.Name = "vLabel13";
            this.vLabel13.Size = new System.Drawing.Size(204, 31);
            this.vLabel13.TabIndex = 10;
            this.vLabel13.Text = "Requête pour déterminer les éléments en quarantaine :";
            // 
            // comboEnums1
            // 
            this.comboEnums1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboEnums1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.comboEnums1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.comboEnums1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboEnums1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEnums1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.comboEnums1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.comboEnums1.FormattingEnabled = true;
            this.comboEnums1.Location = new System.Drawing.Point(9, 128);
            this.comboEnums1.Name = "comboEnums1";
            this.comboEnums1.SelectedType = null;
            this.comboEnums1.Size = new System.Drawing.Size(221, 21);
            this.comboEnums1.TabIndex = 5;
            this.comboEnums1.SelectedIndexChanged += new System.EventHandler(this.comboEnums1_SelectedIndexChanged);
            // 
            // OperationElementsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_mr_element";
            this.MinimumSize = new System.Drawing.Size(569, 370);
            this.Name = "OperationElementsModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(569, 370);
            this.SqlSelect = "no_mr_element, xml_def FROM mr_element";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.vTabPage3.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Deadline for the debounced formula check. vTextBoxFormula_TextChanged moves it forward,
        /// and vTimerFormula_Tick compares the current time against it.
        /// </summary>
        private DateTime CheckFormulaAt = DateTime.Now;

        #region Constructor
        /// <summary>
        /// The layout is built first, because the lines after it touch controls created by the
        /// designer code.
        /// </summary>
        public OperationElementsModif()
        {
            InitializeComponent();

            // Preferred use starts disabled, and SetReadOnly can only keep it disabled.
            avComboBoxEnum1.Enabled = false;
            bColumnHeader4.procStyle = FormatTablesList;
        }
        #endregion

        #region Interface
        /// <summary>
        /// Once read-only is set, it is never cleared. Every edit control is disabled, and the
        /// helpers below recompute the dependent states using _ReadOnly.
        /// </summary>
        public void SetReadOnly()
        {
            _ReadOnly = true;
            // Derived from the flag just set, so every Enabled assignment below receives false.
            bool SetState = !_ReadOnly;

            vTextBoxTitle.Enabled = SetState;
            vTextBoxLegend.Enabled = SetState;
            vTextBoxDesc.Enabled = SetState;
            vCheckBoxHandleNull.Enabled = SetState;
            comboEnums1.Enabled = SetState;
            vTextBoxFormula.Enabled = SetState;
            avComboBoxEnum1.Enabled = SetState;
            avComboBoxEnumClass.Enabled = SetState;
            vComboBoxTD.Enabled = SetState;
            vButtonTemplateCreateLibs.Enabled = SetState;
            vButtonTemplateModifLibs.Enabled = SetState;
            vButtonTemplateSupLibs.Enabled = SetState;
            vButtonTemplateAdd.Enabled = SetState;
            vButtonTemplateDel.Enabled = SetState;
            vButtonUse.Enabled = SetState;
            vTextBoxQua.Enabled = SetState;

            // These run after the blanket disable because they reassign Enabled for the labels tab
            // and the enumeration combo from the selected data type.
            EnableDisableLibs();
            EnableDisableEnum();

            // Stops the formula timer when the panel is disposed, so a pending tick does not run a
            // check on disposed controls.
            this.Disposed += new EventHandler(OperationElementsModif_Disposed);
        }

        void OperationElementsModif_Disposed(object sender, EventArgs e)
        {
            vTimerFormula.Stop();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Window title for a new record, passed through the translation pack.
        /// </summary>
        protected override string GetTitleOnCreate()
        {
            return LoadResources.LoadPack.Translate("Création d'un élément d'édition");
        }

        protected override string GetTitleOnUpdate()
        {
            // The update title follows _ReadOnly, so the detail wording appears only once
            // SetReadOnly has run.
            return _ReadOnly ? LoadResources.LoadPack.Translate("Détail d'un élément") : LoadResources.LoadPack.Translate("Mise à jour d'un élément");
        }

        /// <summary>
        /// Joins the items with ", " and removes the leading separator. For example, {"a","b"}
        /// gives "a, b". An empty list gives the translated "(Aucune table)".
        /// </summary>
        private string FormatTablesList(ParamsValues UserParam, params object[] objs)
        {
            string sRes = "";
            String[] Items = objs as String[];

            foreach (String Item in Items)
            {
                sRes += ", " + Item;
            }
            // A single empty item gives ", ", which has length 2, so it also yields the
            // placeholder rather than an empty string.
            return (sRes.Length > 2) ? sRes.Substring(2) : "(" + LoadResources.LoadPack.Translate("Aucune table") + ")";
        }

        #region Opérations
        protected override Instruction InstructionAdd()
        {
            // Builds the insert from _element as the handlers left it, so every field must already
            // be written back by the time this is requested.
            return Add.EMElement(_element, false);
        }

        protected override Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // The delete needs only the record reference and the quarantine value handed in by the
            // base class.
            return Delete.EMElement(reference, Quarantaine);
        }

        protected override Instruction InstructionUpdate(string reference)
        {
            // The update pairs the record reference with the in-memory _element.
            return CodeEcriture.Update.EMElement(reference, _element);
        }

        protected override void OnOpeningCreation()
        {
            // A new record starts with the element's default type and with All as its preferred
            // use.
            vComboBoxTD.SelectedItem = _element.Type;
            avComboBoxEnum1.SelectedItem = EMElementUsingMode.All;
            // Binds the new element's localized title, name and legend to their text boxes before
            // the base class opens the creation.
            ApplyLanguage();
            base.OnOpeningCreation();
        }

        protected override object LoadingData(Traitment ReadingTraitment)
        {
            // Fills the general element collection before the base load. CheckFormula and
            // ReceiptSQLData both link against this collection.
            EMElementsCollection.GetGeneralCollection(ReadingTraitment, SGBDM.ListeConnexions, _GeneralElementCollection);

            return base.LoadingData(ReadingTraitment);
        }
        #endregion
        #endregion

        /// <summary>
        /// Runs on each record load. The base call comes first, then the XML definition replaces
        /// _element, and only then are the controls filled from it.
        /// </summary>
        protected override void ReceiptSQLData(String[] SqlDatas)
        {
            base.ReceiptSQLData(SqlDatas);

            // Index 1 matches the second column of SqlSelect, which is xml_def.
            _element = EMOperationElement.FromXml(SqlDatas[1]);
            // Preferred use is always reset to All after loading, whatever the stored XML holds.
            _element.PreferedUsing = EMElementUsingMode.All;

            // If this changes the selection, vComboBoxTD_SelectedIndexChanged runs. It writes the
            // type back into _element, refreshes the enable states and checks the formula.
            vComboBoxTD.SelectedItem = _element.Type;

            avComboBoxEnumClass.SelectedItem = _element.ElementClass;
            comboEnums1.SelectedType = _element.EnumType;

            vCheckBoxHandleNull.Checked = _element.FormulaHandleNull;

            // Links the element to the general collection before its data items and readable
            // formula are used below.
            _element.LinkWithContext(_GeneralElementCollection);

            // Cleared first so that a reload does not append the previous element's variables. The
            // list must be filled before the formula box below, because setting that box's text
            // raises TextChanged, and FactorizeFormula encodes names using these rows.
            bListViewVar.Items.Clear();
            foreach (EMOperationComposante Composante in _element.PrimaryData)
            {
                AddElement(Composante);
            }

            // The readable formula is split on '\n' so that each part becomes one line of the
            // multiline text box.
            vTextBoxFormula.Lines = _element.GetHumanReadableFormule().Split('\n');
            // The stored quarantine query is shown line by line, and vTextBoxQua_TextChanged
            // writes the text back whenever it changes.
            vTextBoxQua.Lines = TemplateObjet.API.FormatString.TransformIntoLines(_element.QuaRequest);

            ApplyLanguage();
            // Rebuilds the labels tab from the freshly loaded element.
            ConstructLibs();
        }

        /// <summary>
        /// Hands the element's localized title, name and legend to the multilingual text boxes.
        /// CheckData later reads Title and Name from _element.
        /// </summary>
        private void ApplyLanguage()
        {
            try
            {
                // Layout is suspended while the three boxes change, and the finally block resumes
                // it even if an assignment throws.
                base.SuspendLayout();

                vTextBoxTitle.LangElement = _element.Title;
                vTextBoxDesc.LangElement = _element.Name;
                vTextBoxLegend.LangElement = _element.Legend;
            }
            finally
            {
                base.ResumeLayout();
            }
        }

        /// <summary>
        /// Rebuilds the label-query list from _element.SQLGetRowLibs. It is called after a load,
        /// after a deletion and when the editor's owner window is reactivated.
        /// </summary>
        private void ConstructLibs()
        {
            try
            {
                bListViewLibs.SuspendLayout();
                // The rows are cleared each time, so repeated calls never duplicate them.
                bListViewLibs.Items.Clear();
                foreach (EMSQLQuery Obj in _element.SQLGetRowLibs)
                {
                    // Column 3 carries the query object that the modify and delete handlers read
                    // back. Newlines are flattened so that the query displays on one line.
                    bListViewLibs.Items.Add(new BListViewItem(new object[] { Obj.Name.ToString(), Obj.SQLQuery.Replace('\n', ' '), Obj.UID, Obj }));
                }
            }
            finally
            {
                bListViewLibs.ResumeLayout();
            }
        }

        /// <summary>
        /// The title and full name must not be empty. An Enumeration element also needs an
        /// enumeration type. Each failing field gets a hot-spot marker.
        /// </summary>
        protected override bool CheckData()
        {
            // The base check runs first. Each later test runs whatever the earlier results were,
            // so every bad field is marked in a single pass.
            bool b = base.CheckData();
            if (_element.Title.ToString() == "") { new VCtrlHotSpot(vTextBoxTitle, 150994945); b = false; }
            if (_element.Name.ToString() == "") { new VCtrlHotSpot(vTextBoxDesc, 150994945); b = false; }
            if (_element.Type == ElementFieldType.Enum && _element.EnumType == null) { new VCtrlHotSpot(comboEnums1, 150994945); b = false; }
            return b;
        }

        #region vCombox Events
        /// <summary>
        /// Runs when the data type changes. EnableDisableLibs writes the new type into _element
        /// first, so CheckFormula then picks the cast that matches it.
        /// </summary>
        private void vComboBoxTD_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableLibs();
            EnableDisableEnum();
            CheckFormula();
        }

        /// <summary>
        /// Also writes the selected data type into _element. Label queries are only available for
        /// String elements, and their buttons also stay off when read-only.
        /// </summary>
        private void EnableDisableLibs()
        {
            // SelectedItem is unboxed to the enum value that the combo lists.
            _element.Type = (ElementFieldType)vComboBoxTD.SelectedItem;

            bool e = false;
            if (_element.Type == ElementFieldType.Reference)                  // Autorisé pour les chaines de caractères
                e = true;

            try
            {
                base.SuspendLayout();

                // Every control on the labels tab follows the type, and then the three buttons are
                // gated again by _ReadOnly.
                foreach (Control Ctrl in vTabPage3.Controls)
                {
                    // This loop also enables or disables the list and its caption, not only the
                    // buttons.
                    Ctrl.Enabled = e;
                }
                vButtonTemplateCreateLibs.Enabled = e && !_ReadOnly;
                vButtonTemplateModifLibs.Enabled = e && !_ReadOnly;
                vButtonTemplateSupLibs.Enabled = e && !_ReadOnly;
            }
            finally
            {
                base.ResumeLayout();
            }
        }

        /// <summary>
        /// Like EnableDisableLibs, this writes the selected type into _element. The enumeration
        /// choice is enabled only for Enumeration elements.
        /// </summary>
        private void EnableDisableEnum()
        {
            _element.Type = (ElementFieldType)vComboBoxTD.SelectedItem;

            bool bEnum = false;
            if (_element.Type == ElementFieldType.Enum)
                bEnum = true;

            vLabelComboEnum.Enabled = bEnum;
            // The label and the combo move together. Disabling them leaves _element.EnumType as it
            // was.
            comboEnums1.Enabled = bEnum;
        }

        #region Libellés des éléments en références
        private void bListViewLibs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Modify and delete need both a valid selection and a writable panel. In any other
            // case they are turned off.
            if (bListViewLibs.SelectValide() && !_ReadOnly)
            {
                vButtonTemplateModifLibs.Enabled = true;
                vButtonTemplateSupLibs.Enabled = true;
            }
            else
            {
                vButtonTemplateModifLibs.Enabled = false;
                vButtonTemplateSupLibs.Enabled = false;
            }
        }

        private void vButtonTemplateModifLibs_Click(object sender, EventArgs e)
        {
            // Selected is -1 when nothing is chosen, and the guard keeps that value from being
            // used as an index.
            if (bListViewLibs.Selected >= 0)
            {
                // The query at column 3 is passed to the editor together with the element. The
                // list is refreshed when the parent window becomes active again.
                EMSQLQuery Use = bListViewLibs.Items[bListViewLibs.Selected].data[3].donnee as EMSQLQuery;
                if (Use != null)
                {
                    ElementsLibsMaker Builder = new ElementsLibsMaker();

                    VForm LibWin = Builder.CreateRecordWindow(FindForm());
                    LibWin.Owner = FindForm();
                    // Window_LibsClosed runs when the owner window becomes active again and
                    // rebuilds the rows from _element.
                    LibWin.ApresParentReactive += new EventHandler(Window_LibsClosed);
                    
                    Builder.SetBrowseContext(new object[] { _element, Use });
                    Builder.LoadData("0");

                    LibWin.ShowOwned(LibWin.Owner);
                }
            }
        }

        /// <summary>
        /// Removes the selected query from the element, then rebuilds the list and selects a row
        /// again. For example, with 1 item, deleting index 0 leaves 0 items, and Selected becomes
        /// -1.
        /// </summary>
        private void vButtonTemplateSupLibs_Click(object sender, EventArgs e)
        {
            int SelectedIndex = bListViewLibs.Selected;
            if (SelectedIndex >= 0)
            {
                EMSQLQuery Use = bListViewLibs.Items[SelectedIndex].data[3].donnee as EMSQLQuery;
                if (Use != null)
                {
                    // The query is removed from the element itself. The list is only a view of it
                    // and is rebuilt next.
                    _element.DeleteLibQuery(Use);

                    // Rebuilding the list loses the selection, so it is set again afterwards. The
                    // same index is kept, clamped to the last item. For example, with 3 items,
                    // deleting index 2 leaves 2 items, and index 1 is selected.
                    ConstructLibs();

                    // Force du selected sinon sa définissait après cette fonction
                    if (SelectedIndex >= bListViewLibs.Items.Count)
                        bListViewLibs.Selected = bListViewLibs.Items.Count - 1;
                    else
                        bListViewLibs.Selected = SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Opens the same editor as the modify button, but with no query chosen.
        /// </summary>
        private void vButtonTemplateCreateLibs_Click(object sender, EventArgs e)
        {
            ElementsLibsMaker Builder = new ElementsLibsMaker();

            VForm LibWin = Builder.CreateRecordWindow(FindForm());
            LibWin.Owner = FindForm();
            LibWin.ApresParentReactive += new EventHandler(Window_LibsClosed);

            // A null query in the browse context means a new label query is being created.
            Builder.SetBrowseContext(new object[] { _element, null });
            Builder.LoadData("");

            LibWin.ShowOwned(LibWin.Owner);
        }

        /// <summary>
        /// Rebuilding here picks up the current _element.SQLGetRowLibs after the editor has been
        /// used.
        /// </summary>
        private void Window_LibsClosed(object sender, EventArgs e)
        {
            ConstructLibs();
        }
        #endregion
        #endregion

        #region Donnée et formule
        /// <summary>
        /// Compiles the formula to show live feedback, and it never throws. Every failure ends up
        /// as text in vLabelFormulaErr.
        /// </summary>
        private void CheckFormula()
        {
            try
            {
                // An empty formula is rejected here, and the general catch below displays the
                // message.
                if (_element.Formula == "")
                    throw new Exception(LoadResources.LoadPack.Translate("Vous devez renseigner une formule!!"));

                // Links again before compiling, so data items added since loading are resolved.
                _element.LinkWithContext(_GeneralElementCollection);

                String S;
                // Strings are compiled as they are. Logical formulas are wrapped in a bool cast,
                // and every other type in a decimal cast, so the cast expression has to compile
                // for the chosen type.
                if (_element.Type == ElementFieldType.Reference)
                {
                    S = _element.ExecutableFormula;
                }
                else if (_element.Type == ElementFieldType.Bool)
                {
                    S = @"(bool)(" + _element.ExecutableFormula + ")";
                }
                else
                {
                    S = @"(decimal)(" + _element.ExecutableFormula + ")";
                }

                // The compiled result is discarded, because only whether compilation throws
                // matters here.
                DynamicMathFormula.CreateDynamicMathFormula(S);
                vLabelFormulaErr.Text = LoadResources.LoadPack.Translate("Votre formule est validée!");
            }
            catch (DynamicCodes.DynamicClass.DynamicClassErrorException Ex)
            {
                string sErrors = "";
                // Each compiler error is listed with its line shifted by a fixed offset, and the
                // errors are joined with "; ".
                foreach (CompilerError Err in Ex.CompileResults.Errors)
                {
                    sErrors += LoadResources.LoadPack.StringFormat("Ligne {0}, Erreur : {1}", Err.Line - 38, Err.ErrorText) + "; ";
                }
                // The label text ends with a trailing "; " after the last error.
                vLabelFormulaErr.Text = sErrors;
            }
            catch (Exception Ex)
            {
                // Catches the empty-formula message thrown above, as well as any other failure
                // during linking or compilation.
                vLabelFormulaErr.Text = LoadResources.LoadPack.Translate("Erreur") + " : " + Ex.Message;
            }
        }

        /// <summary>
        /// Rebuilds the stored formula from the text box by swapping each listed data item's
        /// display name for its encoded form. The result is what gets validated and saved, so it
        /// must be rebuilt whenever the text or the variable list changes.
        /// </summary>
        private string FactorizeFormula()
        {
            // Leading and trailing whitespace is trimmed before encoding, so the stored Formula
            // never keeps it.
            string S = vTextBoxFormula.Text.Trim();

            List<EMOperationComposante> LComp = new List<EMOperationComposante>();
            // Every row of the variable list contributes the data item held in its column 2.
            foreach (BListViewItem Item in bListViewVar.Items)
            {
                LComp.Add(Item.data[2].donnee as EMOperationComposante);
            }

            // Names are replaced in descending order, so a longer name is handled before a shorter
            // one it starts with. For example, "AB" sorts before "A", so "AB" is not split into
            // "A" plus a stray "B".
            LComp.Sort(new EMSQLLongToShortOrderer());
            foreach (EMOperationComposante S2 in LComp)
            {
                // Replace substitutes every occurrence of the display name in one call, so a
                // variable used twice is encoded twice.
                S = S.Replace(S2.ToString(), S2.Encode());
            }

            return S;
        }

        /// <summary>
        /// Sorts data items by descending name, using the culture-aware String.Compare.
        /// FactorizeFormula depends on this order.
        /// </summary>
        private class EMSQLLongToShortOrderer : IComparer<EMOperationComposante>
        {
            #region IComparer<EMOperationComposante> Membres

            public int Compare(EMOperationComposante x, EMOperationComposante y)
            {
                return -String.Compare(x.ToString(), y.ToString());
            }
            #endregion
        }

        private void vTextBoxFormula_TextChanged(object sender, EventArgs e)
        {
            // The stored formula is updated on every change, so a save never waits for the timer.
            // Only the compile check is delayed.
            _element.Formula = FactorizeFormula();
            // Each keystroke pushes the deadline 750 ms further out. The timer then checks the
            // formula only once, after typing has paused for that long.
            CheckFormulaAt = DateTime.Now.AddMilliseconds(750);

            vTimerFormula.Start();
        }

        private void vTimerFormula_Tick(object sender, EventArgs e)
        {
            // Ticks that arrive before the deadline do nothing. The first tick after it stops the
            // timer and runs a single check.
            if (DateTime.Now > CheckFormulaAt)
            {
                (sender as VTimer).Stop();
                CheckFormula();
            }
        }
        #endregion

        #region Liste des éléments utilisés actuellement
        private void bListViewVar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete and insert need a valid selection and a writable panel. When the selection is
            // lost, the info label keeps its last text.
            if (bListViewVar.SelectValide())
            {
                vButtonTemplateDel.Enabled = !_ReadOnly;
                vButtonUse.Enabled = !_ReadOnly;

                // Shows the selected variable's name together with the full name of its SQL
                // element.
                vLabelInfo.Text = (bListViewVar.Items[bListViewVar.Selected].data[0].donnee as string) + " : " +
                    (bListViewVar.Items[bListViewVar.Selected].data[2].donnee as EMOperationComposante).SqlElement.Name.ToString();
            }
            else
            {
                vButtonTemplateDel.Enabled = false;
                vButtonUse.Enabled = false;
            }
        }

        /// <summary>
        /// Double-clicking a variable does the same as the "&lt;&lt;" button and pastes its name
        /// into the formula.
        /// </summary>
        private void bListViewVar_DoubleClick(object sender, EventArgs e)
        {
            if (bListViewVar.Selected > -1)
            {
                String sVar = bListViewVar.Items[bListViewVar.Selected].data[0].donnee as String;

                // Paste replaces any selected text. The resulting TextChanged re-encodes the
                // formula and pushes the check deadline out again.
                vTextBoxFormula.Paste(sVar);
            }
        }

        private void vButtonTemplateDel_Click(object sender, EventArgs e)
        {
            if (bListViewVar.Selected > -1)
            {
                // Removing a variable rebuilds the formula at once. A name still present in the
                // text is then no longer encoded, and the check reports it.
                bListViewVar.Items.RemoveAt(bListViewVar.Selected);

                _element.Formula = FactorizeFormula();
                CheckFormula();
            }
        }

        /// <summary>
        /// Opens the SQL element picker with variantes shown. The choice arrives through
        /// Window_OnSelect rather than as a return value.
        /// </summary>
        private void vButtonTemplateAdd_Click(object sender, EventArgs e)
        {
            SQLElementsManager ss = new SQLElementsManager();
            ss.DisplayVariantes = true;
            ss.Owner = FindForm();
            ss.OnSelect += Window_OnSelect;

            ss.ShowOwned(ss.Owner);
        }

        /// <summary>
        /// Column 1 shows the description of the SQL element's type.
        /// </summary>
        private void AddElement(EMOperationComposante Composante)
        {
            // Column 0 holds the name typed into the formula and column 2 holds the data item.
            // FactorizeFormula and the selection handlers read these positions.
            bListViewVar.Items.Add(new BListViewItem(new BListViewModule(Composante.ToString()), new BListViewModule(TemplateObjet.EnumDescription.ReturnDescription(Composante.SqlElement.Type)), new BListViewModule(Composante)));
        }

        #region OnSelect d'un élément
        /// <summary>
        /// Builds a variable from the picker's selected element and variante, lists it, registers
        /// it in the context, then re-encodes and checks the formula.
        /// </summary>
        private void Window_OnSelect(object source, BrowseEventDataArgs e)
        {
            EMOperationComposante OC = new EMOperationComposante(((EMSQLElement)((SQLElementsManager)source).SelectedElement), ((SQLElementsManager)source).Variante);
            AddElement(OC);

            // Registers the chosen SQL element so that later calls to LinkWithContext can resolve
            // it. Adding it only when absent keeps the collection free of duplicates.
            if (!_GeneralElementCollection.Contains(OC.SqlElement))
                _GeneralElementCollection.Add(OC.SqlElement);

            // Re-encoding after the row is added lets a name already typed in the formula be
            // encoded now that its variable exists.
            _element.Formula = FactorizeFormula();
            CheckFormula();
        }
        #endregion
        #endregion

        #region Options des éléments
        private void avComboBoxEnum1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Keeps PreferedUsing in step with the combo. The constructor disables this combo, and
            // ReceiptSQLData forces All after each load.
            _element.PreferedUsing = (EMElementUsingMode)(sender as AvComboBoxEnum).SelectedItem;
        }
        #endregion

        private void comboEnums1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The EnumType set here is what CheckData requires for Enumeration elements.
            _element.EnumType = comboEnums1.SelectedType;
        }

        private void vButtonUse_Click(object sender, EventArgs e)
        {
            if (bListViewVar.Selected > -1)
            {
                String sVar = bListViewVar.Items[bListViewVar.Selected].data[0].donnee as String;

                vTextBoxFormula.Paste(sVar);
            }
        }

        private void vCheckBoxHandleNull_CheckedChanged(object sender, EventArgs e)
        {
            // Only the flag is stored, and the formula is not checked again here.
            _element.FormulaHandleNull = vCheckBoxHandleNull.Checked;
        }

        private void avComboBoxEnumClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The class choice goes straight into _element.
            _element.ElementClass = (EMElementClass)avComboBoxEnumClass.SelectedItem;
        }

        private void vTextBoxQua_TextChanged(object sender, EventArgs e)
        {
            // The raw text is stored, line breaks included. Loading shows it again through
            // TransformIntoLines.
            _element.QuaRequest = vTextBoxQua.Text;
        }
    }
}
