using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ManagedReports.Constantes;
using ManagedReports.Elements;

namespace MReportDesigner.UI.Manager
{
	/// <summary>
	/// Choix d'un élément d'édition à ajouter à une analyse. Les éléments déjà présents (UID donnés)
	/// et ceux sans droits ne sont pas proposés ; pour un niveau ou un détail (AsRow), les données
	/// exclusivement de colonne non plus. Valider ou un double-clic lève SelectedElement.
	/// </summary>
	public class SelectElements : ObnoTor.VForm
	{
		public delegate void SelectedElementEventHandler(SelectElements Source, EMElement SelectedElement);

		/// <summary>
		/// Se produit quand un élément est choisi.
		/// </summary>
		public event SelectedElementEventHandler SelectedElement;

		private MelnoBex.VListBox vListBoxElements;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;

		public SelectElements(EMElementsCollection ElementsCollection, List<string> ExistingUIDs, bool AsRow)
		{
			InitializeComponent();
			_ElementsCollection = ElementsCollection;
			List<EMElement> Elements = new List<EMElement>();
			if (ElementsCollection != null)
				foreach (EMElement Element in ElementsCollection)
				{
					if (!Element.RightsAreOKAY || (ExistingUIDs != null && ExistingUIDs.Contains(Element.UID)))
						continue;
					if (AsRow && Element.PreferedUsing == EMElementUsingMode.ExclusiveData)
						continue;
					Elements.Add(Element);
				}
			Elements.Sort(EMElement.ComparisonByName);
			foreach (EMElement Element in Elements)
				vListBoxElements.Items.Add(Element);
			vButtonOK.Enabled = false;
		}

		private EMElementsCollection _ElementsCollection;

		/// <summary>
		/// Named by 004 BaseSetup (FieldEtiquetteConfig, a field of a label): every element of the
		/// collection that the rights allow is offered, those already used and those of columns
		/// included (a label may show one data several times).
		/// </summary>
		public bool WantAll
		{
			set
			{
				if (!value || _ElementsCollection == null)
					return;
				List<EMElement> Elements = new List<EMElement>();
				foreach (EMElement Element in _ElementsCollection)
					if (Element.RightsAreOKAY)
						Elements.Add(Element);
				Elements.Sort(EMElement.ComparisonByName);
				vListBoxElements.Items.Clear();
				foreach (EMElement Element in Elements)
					vListBoxElements.Items.Add(Element);
			}
		}

		private void Choose()
		{
			EMElement Element = vListBoxElements.SelectedItem as EMElement;
			if (Element == null)
				return;
			if (SelectedElement != null)
				SelectedElement(this, Element);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vListBoxElements_SelectedIndexChanged(object sender, EventArgs e)
		{
			vButtonOK.Enabled = vListBoxElements.SelectedItem != null;
		}

		private void vListBoxElements_DoubleClick(object sender, EventArgs e)
		{
			Choose();
		}

		private void vButtonOK_Click(object sender, EventArgs e)
		{
			Choose();
		}

		private void vButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.vListBoxElements = new MelnoBex.VListBox();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			this.vListBoxElements.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vListBoxElements.Location = new Point(4, 4);
			this.vListBoxElements.Name = "vListBoxElements";
			this.vListBoxElements.Size = new Size(352, 368);
			this.vListBoxElements.SelectedIndexChanged += new EventHandler(this.vListBoxElements_SelectedIndexChanged);
			this.vListBoxElements.DoubleClick += new EventHandler(this.vListBoxElements_DoubleClick);
			this.vButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.Location = new Point(200, 378);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new Size(75, 23);
			this.vButtonOK.Text = "&Valider";
			this.vButtonOK.Click += new EventHandler(this.vButtonOK_Click);
			this.vButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.Location = new Point(280, 378);
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new Size(75, 23);
			this.vButtonCancel.Text = "&Annuler";
			this.vButtonCancel.Click += new EventHandler(this.vButtonCancel_Click);
			this.ClientSize = new Size(360, 406);
			this.Controls.Add(this.vListBoxElements);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonCancel);
			this.Name = "SelectElements";
			this.Text = "Choisissez un élément";
			this.ResumeLayout(false);
		}
	}
}
