/*
 * Hosts a property editor for one analysis element inside a dialog. PublishDatas builds a
 * DetailProperties grid when the element is an EMEditionDetail and otherwise shows a fixed "no
 * property" label. Both Appliquer and Valider go through Apply, which calls the grid's
 * CheckApply(true) and raises PropertiesSetted only when the returned needs are not None. The
 * collection given to the constructor is reused for every grid, so PublishDatas can retarget the
 * same window without recreating it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ManagedReports.Elements;
using ManagedReports.Params;

namespace MReportDesigner.UI.Manager
{
	/// <summary>
	/// Fenêtre des propriétés d'un élément d'une analyse (niveau, colonne ou détail). Un détail
	/// s'édite par DetailProperties ; Appliquer et Valider écrivent les modifications et signalent
	/// par PropertiesSetted la reconstruction qu'elles demandent.
	/// </summary>
	public class SetElementProperties : ObnoTor.VForm
	{
		public delegate void PropertiesSettedEventHandler(SetElementProperties PropertiesSetter, ReportConfig.ReportNeeds NeededRecompution);

		/// <summary>
		/// Se produit quand des modifications ont été appliquées à l'élément.
		/// </summary>
		public event PropertiesSettedEventHandler PropertiesSetted;

		/// <summary>
		/// Kept so that each later PublishDatas call can build a new DetailProperties over the same
		/// collection.
		/// </summary>
		private readonly EMElementsCollection _ElementsCollection;
		/// <summary>
		/// Null whenever the shown element has no editor; Apply and the Apply button's enabled
		/// state both test it.
		/// </summary>
		private ElementPropertyGrid _Grid;

		private MelnoBex.VPanel vPanelGrid;
		private MelnoBex.VLabel vLabelNone;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonApply;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;

		public SetElementProperties(EMElementsCollection ElementsCollection, EMEdition Edition, EMEditionElement Element)
		{
			// Assigned before PublishDatas, which passes it to DetailProperties.
			_ElementsCollection = ElementsCollection;
			InitializeComponent();
			PublishDatas(Edition, Element);
		}

		/// <summary>
		/// Affiche les propriétés d'un autre élément ; les modifications non appliquées de l'élément
		/// précédent sont perdues.
		/// </summary>
		public void PublishDatas(EMEdition Edition, EMEditionElement Element)
		{
			// Removes the previous grid or label, so the panel only ever holds one child.
			vPanelGrid.Controls.Clear();
			_Grid = null;
			EMEditionDetail Detail = Element as EMEditionDetail;
			if (Detail != null)
			{
				_Grid = new DetailProperties(_ElementsCollection, Edition, Detail);
				_Grid.Dock = DockStyle.Fill;
				vPanelGrid.Controls.Add(_Grid);
				this.Text = _Grid.Text;
			}
			else
			{
				vPanelGrid.Controls.Add(vLabelNone);
				this.Text = LoadResources.LoadPack.Translate("Propriétés de l'élément");
			}
			// Testing Visible keeps a button hidden by DisableApply disabled on later calls. For
			// example, after DisableApply, Visible is false, so Enabled stays false even when a
			// grid exists.
			vButtonApply.Enabled = vButtonApply.Visible && _Grid != null;
		}

		/// <summary>
		/// Retire le bouton Appliquer : les modifications ne sont écrites qu'à la validation.
		/// </summary>
		public void DisableApply()
		{
			vButtonApply.Visible = false;
			vButtonApply.Enabled = false;
		}

		private void Apply()
		{
			if (_Grid == null)
				return;
			// A result of None means the grid reported nothing to rebuild, so no listener is
			// notified.
			ReportConfig.ReportNeeds Needs = _Grid.CheckApply(true);
			if (Needs != ReportConfig.ReportNeeds.None && PropertiesSetted != null)
				PropertiesSetted(this, Needs);
		}

		private void vButtonApply_Click(object sender, EventArgs e)
		{
			Apply();
		}

		private void vButtonOK_Click(object sender, EventArgs e)
		{
			// Valider applies first, so listeners receive PropertiesSetted while the window is
			// still open. It closes even when nothing changed.
			Apply();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vButtonCancel_Click(object sender, EventArgs e)
		{
			// Only edits not yet applied are dropped; anything already written through Appliquer
			// stays.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.vPanelGrid = new MelnoBex.VPanel();
			this.vLabelNone = new MelnoBex.VLabel();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonApply = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			this.vPanelGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vPanelGrid.AutoScroll = true;
			this.vPanelGrid.Location = new Point(0, 0);
			this.vPanelGrid.Name = "vPanelGrid";
			this.vPanelGrid.Size = new Size(300, 580);
			this.vLabelNone.Dock = DockStyle.Fill;
			this.vLabelNone.Name = "vLabelNone";
			this.vLabelNone.Text = LoadResources.LoadPack.Translate("Cet élément n'a pas de propriété à modifier.");
			this.vLabelNone.TextAlign = ContentAlignment.MiddleCenter;
			this.vButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.Location = new Point(60, 586);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new Size(75, 23);
			this.vButtonOK.Text = "&Valider";
			this.vButtonOK.Click += new EventHandler(this.vButtonOK_Click);
			this.vButtonApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonApply.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
			this.vButtonApply.Location = new Point(140, 586);
			this.vButtonApply.Name = "vButtonApply";
			this.vButtonApply.Size = new Size(75, 23);
			this.vButtonApply.Text = "&Appliquer";
			this.vButtonApply.Click += new EventHandler(this.vButtonApply_Click);
			this.vButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.Location = new Point(220, 586);
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new Size(75, 23);
			this.vButtonCancel.Text = "&Annuler";
			this.vButtonCancel.Click += new EventHandler(this.vButtonCancel_Click);
			this.ClientSize = new Size(300, 614);
			this.Controls.Add(this.vPanelGrid);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonApply);
			this.Controls.Add(this.vButtonCancel);
			this.Name = "SetElementProperties";
			this.Text = "Propriétés de l'élément";
			this.ResumeLayout(false);
		}
	}
}
