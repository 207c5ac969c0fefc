/*
 * Edits one automatic selector record, a TSelecteurChAuto holding a label, a numeric value, a
 * selector type, an XML extraction filter and an XML rounding setting, through overrides of the
 * RecordMemTClassWrite hooks. CreationTClassWrite or ModificationTClassWrite must run first, since
 * OnOpeningCreation and DataLoaded fill the controls from the _SelecteurChAuto they set. CheckData
 * decides whether saving may go on, and Implementation copies the control values back into the
 * record. Choosing a selector type, or showing the container, runs selontype to set the caption
 * and decimal places of the numeric field, and collapsing or expanding the rounding group resizes
 * the top pane of the split container.
 */
namespace Clients.Carte
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using ObnoTor;
	using MelnoBex;
	using ExtractionWindow;
	using GestionBase;
	using GestionBase.ClassWrite;
	using RepCommon;

	using Templates;

	using Filters;
	using DesignProgress;
	using TemplateRecord;

	/// <summary>
	/// Summary description for ParamFiltreChAuto.
	/// </summary>
	public class ParamFiltreChAuto : RecordMemTClassWrite
	{
		#region proprietes
		private System.ComponentModel.IContainer components;
		private FiltersControl filtersControl1;
		private VSeparator vSeparator1;
		private AvComboBoxEnum avComboBoxEnum1;
		private VLabel vLabel1;
		private VLabel vLabel2;
		private VNumericUpDown vNumericUpDown1;
		private VLabel vLabel3;
		private VTextBox vTextBox1;
		private ExtractionWindow.FrontEndFilterComponent extractComponent1;
		private MelnoBex.VRetractGroup2 vRetractGroup21;
		private MelnoBex.VSplitContainer vSplitContainer1;
		private Parametrage.Controls.ControlArrondi controlArrondi1;
		private VSeparator vSeparator2;
		/// <summary>
		/// Record being edited, shared by the load, open and save hooks; it is null until
		/// CreationTClassWrite or ModificationTClassWrite has run.
		/// </summary>
		private TSelecteurChAuto _SelecteurChAuto;
		private TSelecteurChAutos _SelecteurChAutos;
		#endregion

		/// <summary>
		/// Disposing the designer container also releases extractComponent1, which
		/// InitializeComponent creates with that container as its owner.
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

		#region code genere par le Concepteur de composants
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamFiltreChAuto));
			this.filtersControl1 = new ExtractionWindow.FiltersControl();
			this.extractComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.vSeparator1 = new MelnoBex.VSeparator();
			this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vTextBox1 = new MelnoBex.VTextBox();
			this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
			this.controlArrondi1 = new Parametrage.Controls.ControlArrondi();
			this.vSplitContainer1 = new MelnoBex.VSplitContainer();
			this.vSeparator2 = new MelnoBex.VSeparator();
			this.vRetractGroup21.vPanelContainer.SuspendLayout();
			this.vRetractGroup21.SuspendLayout();
			this.vSplitContainer1.Panel1.SuspendLayout();
			this.vSplitContainer1.Panel2.SuspendLayout();
			this.vSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// filtersControl1
			// 
			this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
			this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filtersControl1.ExtractComponent = this.extractComponent1;
			this.filtersControl1.Location = new System.Drawing.Point(0, 6);
			this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 135);
			this.filtersControl1.Name = "filtersControl1";
			this.filtersControl1.QuarantaineDisabled = true;
			this.filtersControl1.Size = new System.Drawing.Size(633, 193);
			this.filtersControl1.TabIndex = 0;
			// 
			// extractComponent1
			// 
			this.extractComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
			this.extractComponent1.Name_OwnedFilter = "";
			this.extractComponent1.No_OwnedFilter = "";
			this.extractComponent1.XMLFilter = "";
			// 
			// vSeparator1
			// 
			this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator1.Location = new System.Drawing.Point(-3, 70);
			this.vSeparator1.Name = "vSeparator1";
			this.vSeparator1.Size = new System.Drawing.Size(633, 6);
			this.vSeparator1.TabIndex = 6;
			this.vSeparator1.TabStop = false;
			// 
			// avComboBoxEnum1
			// 
			this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((System.Byte)(220)), ((System.Byte)(232)), ((System.Byte)(255)));
			this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnum1.DropDownWidth = 193;
			this.avComboBoxEnum1.Enumeration = "RepCommon.TypeSelecteurChAuto,RepCommon";
			this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum1.FormattingEnabled = true;
			this.avComboBoxEnum1.Location = new System.Drawing.Point(132, 43);
			this.avComboBoxEnum1.Name = "avComboBoxEnum1";
			this.avComboBoxEnum1.Size = new System.Drawing.Size(205, 21);
			this.avComboBoxEnum1.TabIndex = 3;
			this.avComboBoxEnum1.DataChanged += new System.EventHandler(this.avComboBoxEnum1_DataChanged);
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(3, 46);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(114, 13);
			this.vLabel1.TabIndex = 2;
			this.vLabel1.Text = "Type de filtre selecteur";
			// 
			// vLabel2
			// 
			this.vLabel2.AutoSize = true;
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(343, 46);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(90, 13);
			this.vLabel2.TabIndex = 4;
			this.vLabel2.Text = "Nombre de points";
			// 
			// vNumericUpDown1
			// 
			this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown1.Increment = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			this.vNumericUpDown1.Location = new System.Drawing.Point(534, 43);
			this.vNumericUpDown1.Maximum = new System.Decimal(new int[] {
			1000000000,
			0,
			0,
			0});
			this.vNumericUpDown1.Minimum = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.vNumericUpDown1.Name = "vNumericUpDown1";
			this.vNumericUpDown1.SelectionLength = 0;
			this.vNumericUpDown1.SelectionStart = 0;
			this.vNumericUpDown1.Size = new System.Drawing.Size(99, 21);
			this.vNumericUpDown1.TabIndex = 5;
			this.vNumericUpDown1.Value = new System.Decimal(new int[] {
			0,
			0,
			0,
			0});
			this.vNumericUpDown1.ValueDouble = 0;
			this.vNumericUpDown1.ValueInt = 0;
			// 
			// vLabel3
			// 
			this.vLabel3.AutoSize = true;
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(3, 15);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(37, 13);
			this.vLabel3.TabIndex = 0;
			this.vLabel3.Text = "Libelle";
			// 
			// vTextBox1
			// 
			this.vTextBox1.ForceColor = false;
			this.vTextBox1.Location = new System.Drawing.Point(132, 12);
			this.vTextBox1.Name = "vTextBox1";
			this.vTextBox1.Size = new System.Drawing.Size(205, 20);
			this.vTextBox1.TabIndex = 1;
			// 
			// vRetractGroup21
			// 
			this.vRetractGroup21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
			this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
			this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
			this.vRetractGroup21.Name = "vRetractGroup21";
			this.vRetractGroup21.Size = new System.Drawing.Size(633, 110);
			this.vRetractGroup21.TabIndex = 0;
			this.vRetractGroup21.Title = "Gestions des arrondis";
			// 
			// vRetractGroup21.vPanelContainer
			// 
			this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
			this.vRetractGroup21.vPanelContainer.Controls.Add(this.controlArrondi1);
			this.vRetractGroup21.vPanelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
			this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
			this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(615, 89);
			this.vRetractGroup21.vPanelContainer.TabIndex = 2;
			this.vRetractGroup21.Expanded += new System.EventHandler(this.vRetractGroup21_Expanded);
			this.vRetractGroup21.Collapsed += new System.EventHandler(this.vRetractGroup21_Collapsed);
			// 
			// controlArrondi1
			// 
			this.controlArrondi1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.controlArrondi1.Arrondi = ((TemplateObjet.ParamsControl.TypeParametre.Arrondi)(resources.GetObject("controlArrondi1.Arrondi")));
			this.controlArrondi1.BackColor = System.Drawing.SystemColors.Control;
			this.controlArrondi1.Location = new System.Drawing.Point(0, 0);
			this.controlArrondi1.Name = "controlArrondi1";
			this.controlArrondi1.Size = new System.Drawing.Size(615, 89);
			this.controlArrondi1.TabIndex = 0;
			// 
			// vSplitContainer1
			// 
			this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.vSplitContainer1.IsSplitterFixed = true;
			this.vSplitContainer1.Location = new System.Drawing.Point(0, 82);
			this.vSplitContainer1.Name = "vSplitContainer1";
			this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// vSplitContainer1.Panel1
			// 
			this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel1.Controls.Add(this.vRetractGroup21);
			this.vSplitContainer1.Panel1MinSize = 22;
			// 
			// vSplitContainer1.Panel2
			// 
			this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.vSplitContainer1.Panel2.Controls.Add(this.filtersControl1);
			this.vSplitContainer1.Panel2.Controls.Add(this.vSeparator2);
			this.vSplitContainer1.Size = new System.Drawing.Size(633, 313);
			this.vSplitContainer1.SplitterDistance = 110;
			this.vSplitContainer1.TabIndex = 7;
			this.vSplitContainer1.TabStop = false;
			// 
			// vSeparator2
			// 
			this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
			this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
			this.vSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
			this.vSeparator2.Location = new System.Drawing.Point(0, 0);
			this.vSeparator2.Name = "vSeparator2";
			this.vSeparator2.Size = new System.Drawing.Size(633, 6);
			this.vSeparator2.TabIndex = 1;
			this.vSeparator2.TabStop = false;
			// 
			// ParamFiltreChAuto
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vSplitContainer1);
			this.Controls.Add(this.vTextBox1);
			this.Controls.Add(this.vLabel3);
			this.Controls.Add(this.vNumericUpDown1);
			this.Controls.Add(this.vLabel2);
			this.Controls.Add(this.vLabel1);
			this.Controls.Add(this.avComboBoxEnum1);
			this.Controls.Add(this.vSeparator1);
			this.Name = "ParamFiltreChAuto";
			this.Size = new System.Drawing.Size(633, 395);
			this.ContainerShown += new System.EventHandler(this.ParamFiltreChAuto_ContainerShown);
			this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
			this.vRetractGroup21.ResumeLayout(false);
			this.vSplitContainer1.Panel1.ResumeLayout(false);
			this.vSplitContainer1.Panel2.ResumeLayout(false);
			this.vSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region recordMemTClassWrite
		public ParamFiltreChAuto()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Both titles are empty here; the visible title is set by
		/// ParamFiltreChAuto_ContainerShown.
		/// </summary>
		protected override string GetTitleOnCreate()
		{
			return "";
		}

		protected override string GetTitleOnUpdate()
		{
			return "";
		}

		protected override TClassWrite CreationTClassWrite()
		{
			_SelecteurChAuto = new TSelecteurChAuto();
			// The new record is kept in the field so that OnOpeningCreation can fill in its
			// defaults.
			return _SelecteurChAuto;
		}

		protected override TClassWrite ModificationTClassWrite(Traitment LoadingTraitment)
		{
			// On edit the record is the base class's _Reference, cast without a check, so it must
			// be a TSelecteurChAuto.
			_SelecteurChAuto = (TSelecteurChAuto)_Reference;
			return _SelecteurChAuto;
		}

		protected override void OnOpeningCreation()
		{
			base.OnOpeningCreation ();
			// The same FROM clause is set in DataLoaded; change both together, or the filters will
			// not match on create and edit.
			extractComponent1.FilterQuery("FROM categorie1, categorie2, categorie3, categorie4, niveau1, niveau2, niveau3, niveau4, marque, sous_famille, collection, saison");

			
			// The new record takes the empty filter and an empty rounding as XML, so both fields
			// are filled before anything is saved.
			_SelecteurChAuto.ParamSelecteur = extractComponent1.XMLFilter;
			controlArrondi1.Arrondi =  TemplateObjet.ParamsControl.TypeParametre.Arrondi.Empty();
			_SelecteurChAuto.Arrondi = controlArrondi1.Arrondi.ToXml();
			_SelecteurChAuto.ForceNew();

			// Set last because the DataChanged handler reads the selected type to set the label
			// and decimal places.
			avComboBoxEnum1.SelectedItem = _SelecteurChAuto.Type;
		}

		protected override bool CheckData()
		{
			bool retValue = true;

			// An empty label stops the record from being saved; the hotspot marks the text box for
			// the user.
			if(vTextBox1.Text == "")
			{
				new VCtrlHotSpot(vTextBox1, 000150994945);
				retValue = false;
			}

			return retValue;
		}

		protected override void DataLoaded(object LoadedData)
		{
			extractComponent1.FilterQuery("FROM categorie1, categorie2, categorie3, categorie4, niveau1, niveau2, niveau3, niveau4, marque, sous_famille, collection, saison");

			// FilterQuery runs first so the stored XML filter is read against the same tables it
			// was built on.
			extractComponent1.XMLFilter = _SelecteurChAuto.ParamSelecteur;
			// The stored rounding XML becomes an Arrondi object for the control; Implementation
			// turns it back into XML with ToXml.
			controlArrondi1.Arrondi = TemplateObjet.SerializableXml<TemplateObjet.ParamsControl.TypeParametre.Arrondi>.LoadFromXML(_SelecteurChAuto.Arrondi);
			
			vTextBox1.Text = _SelecteurChAuto.Libelle;
			// Filled before the type is selected, so selontype sets the decimal places after the
			// value is already in.
			vNumericUpDown1.Value = _SelecteurChAuto.Donnee;
			avComboBoxEnum1.SelectedItem = _SelecteurChAuto.Type;
		}

		protected override void Implementation(TClassWrite TModule)
		{
			// TModule is cast without a check, so the base must pass the record built by this
			// form.
			TSelecteurChAuto SelecteurChAuto = (TSelecteurChAuto)TModule;

			// The filter saved is whatever XML the extraction component holds at that moment,
			// including any changes made in filtersControl1.
			SelecteurChAuto.ParamSelecteur = extractComponent1.XMLFilter;
			SelecteurChAuto.Arrondi = controlArrondi1.Arrondi.ToXml();
			SelecteurChAuto.Libelle = vTextBox1.Text;
			SelecteurChAuto.Donnee = vNumericUpDown1.Value;
			// Type is cast straight from SelectedItem, so the combo must hold a
			// TypeSelecteurChAuto value.
			SelecteurChAuto.Type = (TypeSelecteurChAuto)avComboBoxEnum1.SelectedItem;
		}


		private void supcadeau()
		{
			avComboBoxEnum1.Filter(TypeSelecteur.Aucun, TypeSelecteur.Cadeaux);
		}

		/// <summary>
		/// For example, choosing ArticleP100 sets the caption to the translated percentage text and
		/// the decimal places to the current user's TailleDecimal; ArticleFix uses the same decimal
		/// places with the amount-per-article caption.
		/// </summary>
		private void selontype()
		{
			// For other types the label and decimal places stay as they were, set by the designer
			// or by the last type chosen.
			switch((TypeSelecteurChAuto)avComboBoxEnum1.SelectedItem)
			{
				case TypeSelecteurChAuto.ArticleFix: 
					vNumericUpDown1.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
					vLabel2.Text = LoadResources.LoadPack.Translate("Montant par article");
					break;
				case TypeSelecteurChAuto.ArticleP100:
					vNumericUpDown1.DecimalPlaces = Parametre.CurrentUser.Params.Comportement.TailleDecimal;
					vLabel2.Text = LoadResources.LoadPack.Translate("Pourcentage du prix de l'article");
					break;
				default: break;
			}
		}

		public override void SetBrowseContext(object Data)
		{
			// Data must be an object array whose first item is the TSelecteurChAutos list that
			// this record is written into.
			_SelecteurChAutos = (TSelecteurChAutos)((object[])Data)[0];
			// Handing the list to _ClassWrites gives the base class the collection that the record
			// is written into.
			_ClassWrites = _SelecteurChAutos;
		}

		#endregion

		#region evenements
		private void avComboBoxEnum1_DataChanged(object sender, System.EventArgs e)
		{
			selontype();
		}

		private void ParamFiltreChAuto_ContainerShown(object sender, System.EventArgs e)
		{
			// A _Reference whose text is empty gets the creation title; any other text gets the
			// modification title.
			selontype();
			// En fonction du titre, modification de l'element actif du menu
			if (_Reference.ToString()=="")
				base.MainContainer.SetTitle(LoadResources.LoadPack.Translate("Création d'une sélection d'article"));
			else
				base.MainContainer.SetTitle(LoadResources.LoadPack.Translate("Modification d'une sélection d'article"));
		}
		#endregion

		private void vRetractGroup21_Collapsed(object sender, System.EventArgs e)
		{
			// While Panel1 is fixed the splitter distance is not moved, so it is freed, set to the
			// group height, then fixed again.
			vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.None;
			// The designer starts the distance at 110, the group's full height, so collapsing
			// shrinks the top pane to CollapseSize.Height and the filters below take the freed
			// space.
			vSplitContainer1.SplitterDistance = vRetractGroup21.CollapseSize.Height;
			vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
		}

		private void vRetractGroup21_Expanded(object sender, System.EventArgs e)
		{
			// Same three steps as on collapse, this time restoring the pane to ExpandSize.Height.
			vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.None;
			vSplitContainer1.SplitterDistance = vRetractGroup21.ExpandSize.Height;
			vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
		}
		


	}
}
