/*
 * Converts between a set of report options and one CronArgsReport. The options are page size,
 * special format, render culture, four drawing checkboxes, PDF/CSV export and two XML filters,
 * plus delivery settings held by an embedded SendWorkControl. Reading Value checks the delivery
 * settings, requires PDF or CSV, and builds a new CronArgsReport from the controls. Assigning
 * Value turns the panel on and writes each field back into the controls. InitializeComponent links
 * each filter button to its own filter component, docks the options group at the top and lets the
 * delivery control fill the rest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

using RepGestionBase;

using RenraLix;

using MelnoBex;

using Ext = ExtractionWindow;

using LienSGBDM;
using RepGestionBase.Utilitaire.TacheCron;
using PdfSharp;
using JaldaNex;

namespace CronDesigner.LocalControls
{
	/// <summary>
	/// Edits one CronArgsReport: Value builds it from the controls and loads it back into them.
	/// </summary>
	public class CronReportConfig : VUserControl
	{
		/// <summary>
		/// These four checkboxes map one-to-one onto DrawOptionFilters, DrawOptionClearEmptyLines,
		/// DrawOptionFax and DrawOptionLegends, both when Value is read and when it is assigned.
		/// </summary>
		VCheckBox vCheckBoxF;
		VCheckBox vCheckBoxCEL;
		VCheckBox vCheckBoxFAX;
		VCheckBox vCheckBoxL;
		AvLangage avLangage1;
		VLabel vLabel2;
		/// <summary>
		/// InitializeComponent links this button to FilterComponent and vButtonComparativeFilters
		/// to FilterComponentComparative, so each button edits only its own filter.
		/// </summary>
		Ext.FiltreBouton vButtonFilters;
		VLabel vLabel1;
		AvComboBoxEnum avComboBoxEnumPageSize;
		VGroupBox vGroupBox1;
		/// <summary>
		/// Holds the delivery method, file path, URL, e-mail, subject, recipients and file name
		/// that the Value getter reads and the setter writes.
		/// </summary>
		SendWorkControl sendWorkControl1;
		Ext.FrontEndFilterComponent FilterComponent;

		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private AvComboBoxEnum avComboBoxEnumSF;
		private Ext.FiltreBouton vButtonComparativeFilters;
		private Ext.FrontEndFilterComponent FilterComponentComparative;

		[Category("Comportement"), Description("Active ou non le bouton de filtre sur ce paramétrage")]
		public bool ReportFilterActived
		{
			// Only the main button's visibility is reported, but the setter changes both buttons,
			// so they stay in step when set through this property.
			get { return vButtonFilters.Visible; }
			set 
			{ 
				vButtonFilters.Visible = value;
				vButtonComparativeFilters.Visible = value;
			}
		}

		[Description("Active ou non la saisie du nom de fichier"), Category("Comportement")]
		public bool SaisieFilename
		{
			get
			{
				// Forwarded unchanged to the delivery control, which InitializeComponent sets to
				// true.
				return sendWorkControl1.SaisieFilename;
			}
			set
			{
				sendWorkControl1.SaisieFilename = value;
			}
		}

		public CronReportConfig()
		{
			InitializeComponent();
			// Fax mode always starts off; legends, filters and empty-line options come from the
			// current user's saved choices, skipped in design mode.
			vCheckBoxFAX.Checked = false;
			if (!Parametre.Params.DesignMode)
			{
				vCheckBoxL.Checked = Parametre.CurrentUser.GetBool("VReport_Legends");
				vCheckBoxF.Checked = Parametre.CurrentUser.GetBool("VReport_Filters");
				vCheckBoxCEL.Checked = Parametre.CurrentUser.GetBool("VReport_NoEmptyLines");
			}

			// Both combos get an item after InitializeComponent. The Value getter unboxes
			// SelectedItem directly, and unboxing a null item would throw a
			// NullReferenceException.
			avComboBoxEnumPageSize.SelectedItem = PageSize.A4;
			avComboBoxEnumSF.SelectedItem = ReportSpecialFormats.Standard;

		}

		/// <summary>
		/// Only the delivery control loads the profile; the formatting options and filters in this
		/// panel are left as they are.
		/// </summary>
		public void PostData(string NoProfil)
		{
			this.sendWorkControl1.LoadProfil(NoProfil);
		}

		public string Filename
		{
			get
			{
				return this.sendWorkControl1.Filename;
			}
			set
			{
				this.sendWorkControl1.Filename = value;
			}
		}


		/// <summary>
		/// Gives the selected culture as a CultureInfo, while Value stores only the language code
		/// taken from SelectedLangCode.
		/// </summary>
		public CultureInfo RenderCulture
		{
			get
			{
				return avLangage1.SelectedCulture;
			}
		}

		/// <summary>
		/// Hidden from the designer because reading it creates a new object, can return null and
		/// can change the page-size combo.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CronArgsReport Value
		{
			get
			{
				// Each read builds a fresh object, so edits made to the returned instance never
				// reach the panel; to show them, assign the object back to Value.
				CronArgsReport CAR
					 = new CronArgsReport();
				// An Undefined page size is replaced by A4 in the combo itself, so reading Value
				// also changes what the panel shows.
				if ((PageSize)avComboBoxEnumPageSize.SelectedItem == PageSize.Undefined)
				{
					avComboBoxEnumPageSize.SelectedItem = PageSize.A4;
				}
				CAR.PageSize = (PageSize) avComboBoxEnumPageSize.SelectedItem;
				CAR.SpecialFormat = (ReportSpecialFormats)avComboBoxEnumSF.SelectedItem;
				// Returns null when the delivery settings fail their own check or when neither PDF
				// nor CSV is selected; callers must treat null as "not valid", not as an empty
				// report.
				if (!sendWorkControl1.CheckData())
					return null;
				// Non-short-circuit OR, but both operands are plain bools, so the result is the
				// same as ||.
				if (!(vPdf.Checked | vCSV.Checked))
					return null;

				CAR.RenderCultureCode = avLangage1.SelectedLangCode;
				// Both filters are copied as XML strings from the filter components edited by the
				// two buttons.
				CAR.Filters = FilterComponent.XMLFilter;
				CAR.ComparativeFilters = FilterComponentComparative.XMLFilter;
				CAR.DrawOptionFax = vCheckBoxFAX.Checked;
				CAR.DrawOptionLegends = vCheckBoxL.Checked;
				CAR.DrawOptionFilters = vCheckBoxF.Checked;
				CAR.DrawOptionClearEmptyLines = vCheckBoxCEL.Checked;
				CAR.ExportPDF = vPdf.Checked;
				CAR.ExportCSV = vCSV.Checked;
				switch (sendWorkControl1.SelectedMethod)
				{
					// For FILE, EMAIL and IMSG only the protocol (and, for files, the path) is set
					// on the object CronArgsReport already holds; FTP replaces it with the
					// control's whole URL.
					case SendWorkMethods.File:
						CAR.FTP_URL.Protocol = "file";
						CAR.FTP_URL.Path = sendWorkControl1.FilePath;
						break;
					case SendWorkMethods.FTP:
						CAR.FTP_URL = sendWorkControl1.URLAddress;
						break;
					case SendWorkMethods.Email:
						CAR.FTP_URL.Protocol = "email";
						CAR.EmailAddress = sendWorkControl1.EMail;
						CAR.EmailSubject = sendWorkControl1.Subject;
						break;
					case SendWorkMethods.IMsg:
						CAR.FTP_URL.Protocol = "imsg";
						CAR.Destinataires = sendWorkControl1.Destinataires;
						break;
					// Aucun leaves FTP_URL as CronArgsReport created it.
					case SendWorkMethods.Aucun:
						break;
				}
				// The name comes from the file-name field whatever delivery method is chosen,
				// including Aucun.
				CAR.Name = sendWorkControl1.Filename;
				return CAR;
			}
			set
			{
				// A null argument disables the whole panel instead of clearing it; the current
				// fields stay as they were.
				if (value == null)
				{
					this.Enabled = false;
					return;
				}
				this.Enabled = true;

				CronArgsReport CAR
					 = value;
				// Any unknown protocol falls through to the email branch, so the panel always
				// shows a delivery method.
				switch (CAR.FTP_URL.Protocol)
				{
					case "email":
					default:
						this.sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
						this.sendWorkControl1.EMail = CAR.EmailAddress;
						this.sendWorkControl1.Subject = CAR.EmailSubject;
						break;
					// Both "ftp" and "pftp" map to FTP; the address itself is set after the
					// switch.
					case "ftp":
					case "pftp":
						this.sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
						break;
					case "file":
						this.sendWorkControl1.SelectedMethod = SendWorkMethods.File;
						this.sendWorkControl1.FilePath = CAR.FTP_URL.Path;
						break;
					case "imsg":
						this.sendWorkControl1.SelectedMethod = SendWorkMethods.IMsg;
						// With a recipient number, the recipient list is resolved through the
						// form, but only outside design mode; with none, the stored text is shown
						// as is.
						if (CAR.NoDestinataire != "")
						{
							if (!Parametre.Params.DesignMode)
								this.sendWorkControl1.SetDestinataireNoList(this.FindForm(), CAR.Destinataires, CAR.NoDestinataire);
						}
						else
							this.sendWorkControl1.Destinataires = CAR.Destinataires;
						break;
				}
				// Runs for every protocol, after the switch, so the URL is always the one stored
				// in the argument.
				this.sendWorkControl1.URLAddress = CAR.FTP_URL;
				// Empty name or culture code keeps the value already in the panel.
				if (CAR.Name != "")
					this.sendWorkControl1.Filename = CAR.Name;
				if (CAR.RenderCultureCode != "")
					avLangage1.SelectedLangCode = CAR.RenderCultureCode;
				// Unlike Name and culture, the remaining fields are copied without an empty check,
				// so they always overwrite what the panel showed.
				this.vCheckBoxFAX.Checked = CAR.DrawOptionFax;
				vCheckBoxL.Checked = CAR.DrawOptionLegends;
				vCheckBoxF.Checked = CAR.DrawOptionFilters;
				vCheckBoxCEL.Checked = CAR.DrawOptionClearEmptyLines;
				vPdf.Checked = CAR.ExportPDF;
				vCSV.Checked = CAR.ExportCSV;
				// An Undefined page size is shown as is until the next read of Value replaces it
				// with A4.
				avComboBoxEnumPageSize.SelectedItem = CAR.PageSize;
				avComboBoxEnumSF.SelectedItem = CAR.SpecialFormat;
				FilterComponent.XMLFilter = CAR.Filters;
				FilterComponentComparative.XMLFilter = CAR.ComparativeFilters;
				// The CSV box is enabled only when the licence option reads "1"; its checked state
				// is restored first, so a saved CSV export stays checked even when the box is
				// disabled.
				vCSV.Enabled = (LienSGBDM.SGBDM.Replicateur.CurrentLicence.GetOption(JaldaNexOptions.OptionCsvExportReports)=="1");
			}
		}

		/// <summary>
		/// Both filter components get the same query, and both buttons refresh their menus to
		/// match.
		/// </summary>
		public void ChangeFilterQuery(String Query)
		{
			this.FilterComponent.FilterQuery(Query);
			this.FilterComponentComparative.FilterQuery(Query);
			this.vButtonFilters.RefreshMenu();
			this.vButtonComparativeFilters.RefreshMenu();
		}

		/// <summary>
		/// Returns the same instance the main filter button edits, so filters changed through it
		/// appear in the Filters string the next time Value is read.
		/// </summary>
		public Filters.FilterComponent GetFilterComponent()
		{
			return FilterComponent;
		}
		/// <summary>
		/// Returns the same instance the comparative button edits, which supplies
		/// ComparativeFilters.
		/// </summary>
		public Filters.FilterComponent GetComparativeFilterComponent()
		{
			return FilterComponentComparative;
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Libère les ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing, the container passed to both filter components' constructors is
			// released; the base call disposes the child controls.
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.vCheckBoxF = new MelnoBex.VCheckBox();
			this.vCheckBoxCEL = new MelnoBex.VCheckBox();
			this.vCheckBoxFAX = new MelnoBex.VCheckBox();
			this.vCheckBoxL = new MelnoBex.VCheckBox();
			this.avLangage1 = new RenraLix.AvLangage();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vButtonFilters = new ExtractionWindow.FiltreBouton();
			this.FilterComponent = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.vLabel1 = new MelnoBex.VLabel();
			this.avComboBoxEnumPageSize = new MelnoBex.AvComboBoxEnum();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vButtonComparativeFilters = new ExtractionWindow.FiltreBouton();
			this.FilterComponentComparative = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.avComboBoxEnumSF = new MelnoBex.AvComboBoxEnum();
			this.sendWorkControl1 = new SendWorkControl();
			this.vPdf = new MelnoBex.VCheckBox();
			this.vCSV = new MelnoBex.VCheckBox();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vCheckBoxF
			// 
			this.vCheckBoxF.AutoSize = true;
			this.vCheckBoxF.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxF.Checked = true;
			this.vCheckBoxF.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vCheckBoxF.ImageFromIconPack = null;
			this.vCheckBoxF.Location = new System.Drawing.Point(16, 113);
			this.vCheckBoxF.Name = "vCheckBoxF";
			this.vCheckBoxF.Size = new System.Drawing.Size(81, 17);
			this.vCheckBoxF.TabIndex = 16;
			this.vCheckBoxF.Text = "Desc. filtres";
			this.vCheckBoxF.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxCEL
			// 
			this.vCheckBoxCEL.AutoSize = true;
			this.vCheckBoxCEL.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxCEL.ImageFromIconPack = null;
			this.vCheckBoxCEL.Location = new System.Drawing.Point(110, 90);
			this.vCheckBoxCEL.Name = "vCheckBoxCEL";
			this.vCheckBoxCEL.Size = new System.Drawing.Size(109, 17);
			this.vCheckBoxCEL.TabIndex = 17;
			this.vCheckBoxCEL.Text = "Filtrer li&gnes vides";
			this.vCheckBoxCEL.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxFAX
			// 
			this.vCheckBoxFAX.AutoSize = true;
			this.vCheckBoxFAX.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxFAX.ImageFromIconPack = null;
			this.vCheckBoxFAX.Location = new System.Drawing.Point(110, 113);
			this.vCheckBoxFAX.Name = "vCheckBoxFAX";
			this.vCheckBoxFAX.Size = new System.Drawing.Size(76, 17);
			this.vCheckBoxFAX.TabIndex = 18;
			this.vCheckBoxFAX.Text = "Mo&de FAX";
			this.vCheckBoxFAX.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxL
			// 
			this.vCheckBoxL.AutoSize = true;
			this.vCheckBoxL.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxL.Checked = true;
			this.vCheckBoxL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vCheckBoxL.ImageFromIconPack = null;
			this.vCheckBoxL.Location = new System.Drawing.Point(16, 90);
			this.vCheckBoxL.Name = "vCheckBoxL";
			this.vCheckBoxL.Size = new System.Drawing.Size(73, 17);
			this.vCheckBoxL.TabIndex = 15;
			this.vCheckBoxL.Text = "&Légendes";
			this.vCheckBoxL.UseVisualStyleBackColor = true;
			// 
			// avLangage1
			// 
			this.avLangage1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avLangage1.BackColor = System.Drawing.SystemColors.Control;
			this.avLangage1.Location = new System.Drawing.Point(185, 19);
			this.avLangage1.MaximumSize = new System.Drawing.Size(4000, 21);
			this.avLangage1.MinimumSize = new System.Drawing.Size(100, 21);
			this.avLangage1.Name = "avLangage1";
			this.avLangage1.Size = new System.Drawing.Size(373, 21);
			this.avLangage1.TabIndex = 11;
			this.avLangage1.TypeList = RenraLix.AvLangage.AvLangageType.RensarenLanguages;
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(13, 23);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(166, 17);
			this.vLabel2.TabIndex = 10;
			this.vLabel2.Text = "&Culture de rendu de l\'analyse :";
			// 
			// vButtonFilters
			// 
			this.vButtonFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonFilters.BackColor = System.Drawing.SystemColors.Control;
			this.vButtonFilters.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.FilterButton;
			this.vButtonFilters.FilterComponent = this.FilterComponent;
			this.vButtonFilters.Location = new System.Drawing.Point(446, 52);
			this.vButtonFilters.Name = "vButtonFilters";
			this.vButtonFilters.Size = new System.Drawing.Size(112, 34);
			this.vButtonFilters.TabIndex = 14;
			this.FilterComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
			this.FilterComponent.Name_OwnedFilter = "";
			this.FilterComponent.No_OwnedFilter = "";
			this.FilterComponent.XMLFilter = "";
			// 
			// vLabel1
			// 
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(13, 40);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(54, 18);
			this.vLabel1.TabIndex = 12;
			this.vLabel1.Text = "&Format :";
			// 
			// avComboBoxEnumPageSize
			// 
			this.avComboBoxEnumPageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.avComboBoxEnumPageSize.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.avComboBoxEnumPageSize.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumPageSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumPageSize.DropDownWidth = 129;
			this.avComboBoxEnumPageSize.Enumeration = "PdfSharp.PageSize, PdfSharp";
			this.avComboBoxEnumPageSize.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumPageSize.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumPageSize.FormattingEnabled = true;
			this.avComboBoxEnumPageSize.Location = new System.Drawing.Point(16, 58);
			this.avComboBoxEnumPageSize.Name = "avComboBoxEnumPageSize";
			this.avComboBoxEnumPageSize.Size = new System.Drawing.Size(302, 21);
			this.avComboBoxEnumPageSize.TabIndex = 13;
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vCSV);
			this.vGroupBox1.Controls.Add(this.vPdf);
			this.vGroupBox1.Controls.Add(this.vButtonComparativeFilters);
			this.vGroupBox1.Controls.Add(this.avComboBoxEnumSF);
			this.vGroupBox1.Controls.Add(this.avLangage1);
			this.vGroupBox1.Controls.Add(this.vCheckBoxF);
			this.vGroupBox1.Controls.Add(this.avComboBoxEnumPageSize);
			this.vGroupBox1.Controls.Add(this.vCheckBoxCEL);
			this.vGroupBox1.Controls.Add(this.vLabel1);
			this.vGroupBox1.Controls.Add(this.vCheckBoxFAX);
			this.vGroupBox1.Controls.Add(this.vButtonFilters);
			this.vGroupBox1.Controls.Add(this.vCheckBoxL);
			this.vGroupBox1.Controls.Add(this.vLabel2);
			this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(564, 187);
			this.vGroupBox1.TabIndex = 19;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Options de formatage";
			// 
			// vButtonComparativeFilters
			// 
			this.vButtonComparativeFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonComparativeFilters.BackColor = System.Drawing.SystemColors.Control;
			this.vButtonComparativeFilters.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.ComparativeFilterButton;
			this.vButtonComparativeFilters.FilterComponent = this.FilterComponentComparative;
			this.vButtonComparativeFilters.Location = new System.Drawing.Point(446, 90);
			this.vButtonComparativeFilters.Name = "vButtonComparativeFilters";
			this.vButtonComparativeFilters.Size = new System.Drawing.Size(112, 40);
			this.vButtonComparativeFilters.TabIndex = 20;
			this.FilterComponentComparative.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
			this.FilterComponentComparative.Name_OwnedFilter = "";
			this.FilterComponentComparative.No_OwnedFilter = "";
			this.FilterComponentComparative.XMLFilter = "";
			// 
			// avComboBoxEnumSF
			// 
			this.avComboBoxEnumSF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.avComboBoxEnumSF.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.avComboBoxEnumSF.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumSF.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumSF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumSF.DropDownWidth = 121;
			this.avComboBoxEnumSF.Enumeration = "RepGestionBase.Utilitaire.TacheCron.ReportSpecialFormats, RepGestionBase";
			this.avComboBoxEnumSF.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumSF.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumSF.FormattingEnabled = true;
			this.avComboBoxEnumSF.Location = new System.Drawing.Point(324, 58);
			this.avComboBoxEnumSF.Name = "avComboBoxEnumSF";
			this.avComboBoxEnumSF.Size = new System.Drawing.Size(116, 21);
			this.avComboBoxEnumSF.TabIndex = 19;
			// 
			// sendWorkControl1
			// 
			this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
			this.sendWorkControl1.Destinataires = "";
			this.sendWorkControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sendWorkControl1.EMail = "";
			this.sendWorkControl1.Filename = "";
			this.sendWorkControl1.FilePath = "";
			this.sendWorkControl1.Location = new System.Drawing.Point(0, 187);
			this.sendWorkControl1.Name = "sendWorkControl1";
			this.sendWorkControl1.SaisieFilename = true;
			this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.File;
			this.sendWorkControl1.Size = new System.Drawing.Size(564, 245);
			this.sendWorkControl1.Subject = "";
			this.sendWorkControl1.TabIndex = 20;
			// 
			// vPdf
			// 
			this.vPdf.AutoSize = true;
			this.vPdf.BackColor = System.Drawing.SystemColors.Control;
			this.vPdf.Checked = true;
			this.vPdf.CheckState = System.Windows.Forms.CheckState.Checked;
			this.vPdf.ImageFromIconPack = null;
			this.vPdf.Location = new System.Drawing.Point(16, 136);
			this.vPdf.Name = "vPdf";
			this.vPdf.Size = new System.Drawing.Size(104, 17);
			this.vPdf.TabIndex = 21;
			this.vPdf.Text = "Exporter en PDF";
			this.vPdf.UseVisualStyleBackColor = true;
			// 
			// vCSV
			// 
			this.vCSV.AutoSize = true;
			this.vCSV.BackColor = System.Drawing.SystemColors.Control;
			this.vCSV.ImageFromIconPack = null;
			this.vCSV.Location = new System.Drawing.Point(16, 159);
			this.vCSV.Name = "vCSV";
			this.vCSV.Size = new System.Drawing.Size(104, 17);
			this.vCSV.TabIndex = 22;
			this.vCSV.Text = "Exporter en CSV";
			this.vCSV.UseVisualStyleBackColor = true;
			// 
			// CronReportConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sendWorkControl1);
			this.Controls.Add(this.vGroupBox1);
			this.Name = "CronReportConfig";
			this.Size = new System.Drawing.Size(564, 432);
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		/// <summary>
		/// At least one of these two boxes must be checked for Value to return an object; vPdf
		/// starts checked and vCSV unchecked.
		/// </summary>
		private MelnoBex.VCheckBox vPdf;
		private MelnoBex.VCheckBox vCSV;
	}
}
