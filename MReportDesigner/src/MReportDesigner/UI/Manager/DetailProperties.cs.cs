/*
 * A property panel that shows one report detail column and writes its edits back. The constructor
 * fills the combo boxes, numeric limit, style panels and condition panels from the detail. Every
 * control change calls OnChange. CheckApply then compares each control with the detail's stored
 * value, writes it back only when Apply is true, and ORs together the rebuild flags from itself,
 * its base class and the four sub-panels.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using MelnoBex;
using VReport.Constantes;
using VReport.Configuration;
using System.Drawing;
using MReportDesigner.Manager;
using VReport;
using ManagedReports.Elements;
using ManagedReports.Params;

namespace MReportDesigner.UI.Manager
{
	/// <summary>
	/// Edits one report detail column: text transformation, label format, result limit, label
	/// query, normal and conditional styles, and display condition.
	/// </summary>
	public class DetailProperties : UI.Manager.ElementPropertyGrid
	{
		/// <summary>
		/// The detail being edited; it stays null when the parameterless constructor is used.
		/// </summary>
		private ManagedReports.Params.EMEditionDetail _Detail = null;

		#region Constructions
		/// <summary>
		/// Builds the controls only: no detail is bound and the two style panels' change events are
		/// not wired.
		/// </summary>
		public DetailProperties()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Loads every control from the detail so CheckApply starts by seeing no differences.
		/// </summary>
		public DetailProperties(EMElementsCollection ElementsCollection, EMEdition Edition, EMEditionDetail Detail)
			: base(ElementsCollection)
		{
			InitializeComponent();

			// Style panels are wired here rather than in InitializeComponent; any change marks the
			// panel as modified.
			styleProperties1.PropertiesChanged += new EventHandler(styleProperties_PropertiesChanged);
			styleProperties2.PropertiesChanged += new EventHandler(styleProperties2_PropertiesChanged);

			_Detail = Detail;
			if (_Detail != null)
			{
				this.avComboBoxEnum3.Filter(
					(object[])ElementParameter.GetCompatibleTextTransformations(_Detail.TemplateElement.Type, false));
				// Set after Filter so the stored transformation is chosen from the narrowed list.
				this.avComboBoxEnum3.SelectedItem = _Detail.TTransform;

				// Outside yes/no elements only the short and long label formats are offered.
				if (_Detail.TemplateElement != null && _Detail.TemplateElement.Type != ElementFieldType.Bool)
				{
					this.avComboBoxEnumLibFormat.Filter(
						ReportLibFormat.Shortest,
						ReportLibFormat.Longest);
				}
				this.avComboBoxEnumLibFormat.SelectedItem = _Detail.LibFormat;

				//configuration des styles
				this.styleProperties1.Style = this._Detail.NormalStyle;
				this.styleProperties2.Style = _Detail.StyleOnCondition;
				// The style condition and the display condition both get the same edition.
				conditionProperties1.PublishDatas(Edition, _Detail.StyleCondition);

				//configuration de la condition d'affichage
				conditionProperties2.PublishDatas(Edition, _Detail.ShowCondition);

				//configuration du titre des propriétés
				this.Text = LoadResources.LoadPack.StringFormat("Propriétés du détail «{0}»", _Detail.GetTitle());

				//configuration de la limite
				vNumericUpDown1.ValueInt = _Detail.LimitResults;
				//Configuration des requêtes de libellés
				vComboBoxLib.Items.Clear();
				if (_Detail.TemplateElement.Type == ElementFieldType.Reference
					&& _Detail.TemplateElement != null
					&& _Detail.TemplateElement.SQLGetRowLibs != null && _Detail.TemplateElement.SQLGetRowLibs.Length > 0)
				{
					// Index counter so the query whose UID matches the stored retriever is
					// selected; if none matches, nothing is selected.
					int i = 0;
					// i always equals the index of the query just added. If several queries share
					// the stored UID, the last one stays selected.
					foreach (EMSQLQuery Query in _Detail.TemplateElement.SQLGetRowLibs)
					{
						vComboBoxLib.Items.Add(Query);
						if (Query.UID == _Detail.UID_LibRetriever)
							vComboBoxLib.SelectedIndex = i;
						i++;
					}
					vComboBoxLib.Enabled = true;
				}
				else vComboBoxLib.Enabled = false;
				// Re-enabled explicitly because the null-detail branch disables these.
				vGroupBox3.Enabled = true;
				styleProperties1.Enabled = true;
			}
			else
			{
				// Without a detail the extra-data group and the style editor have nothing to show.
				vGroupBox3.Enabled = false;
				styleProperties1.Style = null;
			}
		}
		#endregion

		/// <summary>
		/// Any edit in a style panel, condition panel or control only flags the panel through
		/// OnChange; nothing is written to the detail until CheckApply(true).
		/// </summary>
		void styleProperties2_PropertiesChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		void styleProperties_PropertiesChanged(object sender, EventArgs args)
		{
			OnChange();
		}

		/// <summary>
		/// With Apply false this only reports which kind of rebuild the pending edits would need;
		/// with Apply true it also writes them into the detail. The results of all sub-panels are
		/// combined with OR.
		/// </summary>
		public override ReportConfig.ReportNeeds CheckApply(bool Apply)
		{
			// The base result comes first so the panel's own flags are added on top of it. Each
			// sub-panel gets the same Apply value, so a dry run never writes anywhere.
			ReportConfig.ReportNeeds b = base.CheckApply(Apply);
			b |= styleProperties1.CheckApply(Apply);
			b |= styleProperties2.CheckApply(Apply);
			b |= conditionProperties1.CheckApply(Apply);
			b |= conditionProperties2.CheckApply(Apply);

			TextTransformations TTransform = (TextTransformations)this.avComboBoxEnum3.SelectedItem;
			// A changed transformation only alters presentation, so a refresh is enough.
			if (_Detail.TTransform != TTransform)
			{
				if (Apply)
					_Detail.TTransform = TTransform;
				// The flag is raised whether or not Apply is true, so a dry run reports the same
				// needs as a real apply.
				b |= ReportConfig.ReportNeeds.NeedRefresh;
			}

			ReportLibFormat LibFormat = (ReportLibFormat)this.avComboBoxEnumLibFormat.SelectedItem;
			if (_Detail.LibFormat != LibFormat)
			{
				if (Apply)
					_Detail.LibFormat = LibFormat;
				b |= ReportConfig.ReportNeeds.NeedRefresh;
			}

			// The limit is compared as an integer; any change asks for a refresh.
			if (vNumericUpDown1.ValueInt != _Detail.LimitResults)
			{
				if (Apply) _Detail.LimitResults = vNumericUpDown1.ValueInt;
				b |= ReportConfig.ReportNeeds.NeedRefresh;
			}

			// The label query is considered only when the list is enabled and something is
			// selected; changing it needs a recompute, not just a refresh.
			if (vComboBoxLib.Enabled && vComboBoxLib.SelectedItem != null && _Detail.UID_LibRetriever != (vComboBoxLib.SelectedItem as EMSQLQuery).UID)
			{
				// as EMSQLQuery is safe to dereference here because the condition already required
				// a selected item of that type. For example, if the limit and the label query both
				// changed, the method returns NeedRefresh | NeedRecompute.
				if (Apply) _Detail.UID_LibRetriever = (vComboBoxLib.SelectedItem as EMSQLQuery).UID;
				b |= ReportConfig.ReportNeeds.NeedRecompute;
			}

			// Flags from different sources accumulate and are never cleared by later checks.
			return b;
		}

		private void vComboBoxLib_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void vCheckBox2_CheckedChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void conditionProperties2_PropertiesChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void conditionProperties1_PropertiesChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void vNumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void vCheckBox1_CheckedChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void avComboBoxEnum3_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		private void avComboBoxEnumLibFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnChange();
		}

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Stays null unless designer components are added; Dispose checks for that.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VComboBox vComboBoxLib;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VGroupBox vGroupBox3;
		private StyleProperties styleProperties1;
		private ConditionProperties conditionProperties1;
		private StyleProperties styleProperties2;
		private ConditionProperties conditionProperties2;
		private MelnoBex.VGroupBox vGroupBoxLimit;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VNumericUpDown vNumericUpDown1;
		private MelnoBex.VLabel vLabel5;
		private MelnoBex.AvComboBoxEnum avComboBoxEnum3;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumLibFormat;
		private MelnoBex.VButton vButtonMore;

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Container components are disposed only on an explicit Dispose, not from the
			// finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while children are added and resumed at the end. The order of
		/// Controls.Add sets the z-order, and the TabIndex values put the display condition before
		/// the limit, the normal style, the style condition and the conditional style.
		/// </summary>
		private void InitializeComponent()
		{
			this.vComboBoxLib = new MelnoBex.VComboBox();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vGroupBox3 = new MelnoBex.VGroupBox();
			this.vButtonMore = new MelnoBex.VButton();
			this.avComboBoxEnumLibFormat = new MelnoBex.AvComboBoxEnum();
			this.vLabel5 = new MelnoBex.VLabel();
			this.avComboBoxEnum3 = new MelnoBex.AvComboBoxEnum();
			this.styleProperties1 = new StyleProperties();
			this.conditionProperties1 = new ConditionProperties();
			this.styleProperties2 = new StyleProperties();
			this.conditionProperties2 = new ConditionProperties();
			this.vGroupBoxLimit = new MelnoBex.VGroupBox();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
			this.vGroupBox3.SuspendLayout();
			this.vGroupBoxLimit.SuspendLayout();
			this.SuspendLayout();
			// 
			// vComboBoxLib
			// 
			this.vComboBoxLib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vComboBoxLib.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.vComboBoxLib.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.vComboBoxLib.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.vComboBoxLib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboBoxLib.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.vComboBoxLib.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.vComboBoxLib.FormattingEnabled = true;
			this.vComboBoxLib.Location = new System.Drawing.Point(9, 39);
			this.vComboBoxLib.Name = "vComboBoxLib";
			this.vComboBoxLib.Size = new System.Drawing.Size(269, 21);
			this.vComboBoxLib.TabIndex = 1;
			this.vComboBoxLib.SelectedIndexChanged += new System.EventHandler(this.vComboBoxLib_SelectedIndexChanged);
			// 
			// vLabel1
			// 
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(6, 23);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(116, 13);
			this.vLabel1.TabIndex = 0;
			this.vLabel1.Text = "&Données d'affichage :";
			// 
			// vGroupBox3
			// 
			this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox3.Controls.Add(this.vButtonMore);
			this.vGroupBox3.Controls.Add(this.avComboBoxEnumLibFormat);
			this.vGroupBox3.Controls.Add(this.vLabel5);
			this.vGroupBox3.Controls.Add(this.avComboBoxEnum3);
			this.vGroupBox3.Controls.Add(this.vComboBoxLib);
			this.vGroupBox3.Controls.Add(this.vLabel1);
			this.vGroupBox3.Location = new System.Drawing.Point(5, 3);
			this.vGroupBox3.Name = "vGroupBox3";
			this.vGroupBox3.Size = new System.Drawing.Size(284, 124);
			this.vGroupBox3.TabIndex = 0;
			this.vGroupBox3.TabStop = false;
			this.vGroupBox3.Text = "Données complémentaires";
			// 
			// vButtonMore
			// 
			this.vButtonMore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vButtonMore.Enabled = false;
			this.vButtonMore.IconSize = 32;
			this.vButtonMore.ImageFromIconPack = null;
			this.vButtonMore.Location = new System.Drawing.Point(254, 65);
			this.vButtonMore.MultiLineLabel = true;
			this.vButtonMore.Name = "vButtonMore";
			this.vButtonMore.Size = new System.Drawing.Size(24, 23);
			this.vButtonMore.TabIndex = 9;
			this.vButtonMore.Text = "+";
			this.vButtonMore.UseVisualStyleBackColor = true;
			// 
			// avComboBoxEnumLibFormat
			// 
			this.avComboBoxEnumLibFormat.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.avComboBoxEnumLibFormat.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumLibFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumLibFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumLibFormat.DropDownWidth = 208;
			this.avComboBoxEnumLibFormat.Enumeration = "VReport.Constantes.ReportLibFormat";
			this.avComboBoxEnumLibFormat.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumLibFormat.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumLibFormat.FormattingEnabled = true;
			this.avComboBoxEnumLibFormat.Location = new System.Drawing.Point(10, 66);
			this.avComboBoxEnumLibFormat.Name = "avComboBoxEnumLibFormat";
			this.avComboBoxEnumLibFormat.Size = new System.Drawing.Size(238, 21);
			this.avComboBoxEnumLibFormat.TabIndex = 2;
			this.avComboBoxEnumLibFormat.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumLibFormat_SelectedIndexChanged);
			// 
			// vLabel5
			// 
			this.vLabel5.BackColor = System.Drawing.Color.Transparent;
			this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel5.Location = new System.Drawing.Point(7, 92);
			this.vLabel5.Name = "vLabel5";
			this.vLabel5.Size = new System.Drawing.Size(99, 29);
			this.vLabel5.TabIndex = 3;
			this.vLabel5.Text = "Présentation des données :";
			// 
			// avComboBoxEnum3
			// 
			this.avComboBoxEnum3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.avComboBoxEnum3.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.avComboBoxEnum3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnum3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnum3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnum3.DropDownWidth = 166;
			this.avComboBoxEnum3.Enumeration = "VReport.Constantes.TextTransformations, VReport";
			this.avComboBoxEnum3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnum3.FormattingEnabled = true;
			this.avComboBoxEnum3.Location = new System.Drawing.Point(114, 96);
			this.avComboBoxEnum3.Name = "avComboBoxEnum3";
			this.avComboBoxEnum3.Size = new System.Drawing.Size(164, 21);
			this.avComboBoxEnum3.TabIndex = 4;
			this.avComboBoxEnum3.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum3_SelectedIndexChanged);
			// 
			// styleProperties1
			// 
			this.styleProperties1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.styleProperties1.BackColor = System.Drawing.SystemColors.Control;
			this.styleProperties1.FontModifOkay = false;
			this.styleProperties1.Location = new System.Drawing.Point(5, 270);
			this.styleProperties1.Name = "styleProperties1";
			this.styleProperties1.Size = new System.Drawing.Size(284, 102);
			this.styleProperties1.Style = null;
			this.styleProperties1.TabIndex = 3;
			this.styleProperties1.Title = "Style && Couleurs";
			// 
			// conditionProperties1
			// 
			this.conditionProperties1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.conditionProperties1.BackColor = System.Drawing.SystemColors.Control;
			this.conditionProperties1.Location = new System.Drawing.Point(5, 378);
			this.conditionProperties1.Name = "conditionProperties1";
			this.conditionProperties1.Size = new System.Drawing.Size(284, 78);
			this.conditionProperties1.TabIndex = 4;
			this.conditionProperties1.Title = "Condition de style";
			this.conditionProperties1.PropertiesChanged += new System.EventHandler(this.conditionProperties1_PropertiesChanged);
			// 
			// styleProperties2
			// 
			this.styleProperties2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.styleProperties2.BackColor = System.Drawing.SystemColors.Control;
			this.styleProperties2.FontModifOkay = false;
			this.styleProperties2.Location = new System.Drawing.Point(5, 462);
			this.styleProperties2.Name = "styleProperties2";
			this.styleProperties2.Size = new System.Drawing.Size(284, 104);
			this.styleProperties2.Style = null;
			this.styleProperties2.TabIndex = 5;
			this.styleProperties2.Title = "Si la condition est vérifiée, appliquer ce style :";
			// 
			// conditionProperties2
			// 
			this.conditionProperties2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.conditionProperties2.BackColor = System.Drawing.SystemColors.Control;
			this.conditionProperties2.Location = new System.Drawing.Point(5, 133);
			this.conditionProperties2.Name = "conditionProperties2";
			this.conditionProperties2.Size = new System.Drawing.Size(284, 76);
			this.conditionProperties2.TabIndex = 1;
			this.conditionProperties2.Title = "Condition d'affichage";
			this.conditionProperties2.PropertiesChanged += new System.EventHandler(this.conditionProperties2_PropertiesChanged);
			// 
			// vGroupBoxLimit
			// 
			this.vGroupBoxLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBoxLimit.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxLimit.Controls.Add(this.vLabel2);
			this.vGroupBoxLimit.Controls.Add(this.vNumericUpDown1);
			this.vGroupBoxLimit.Location = new System.Drawing.Point(5, 215);
			this.vGroupBoxLimit.Name = "vGroupBoxLimit";
			this.vGroupBoxLimit.Size = new System.Drawing.Size(284, 48);
			this.vGroupBoxLimit.TabIndex = 2;
			this.vGroupBoxLimit.TabStop = false;
			this.vGroupBoxLimit.Text = "Limite de résultats";
			// 
			// vLabel2
			// 
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(6, 22);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(167, 15);
			this.vLabel2.TabIndex = 0;
			this.vLabel2.Text = "Limiter le nombre de résultats :";
			// 
			// vNumericUpDown1
			// 
			this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
			this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vNumericUpDown1.Location = new System.Drawing.Point(179, 19);
			this.vNumericUpDown1.Name = "vNumericUpDown1";
			this.vNumericUpDown1.Size = new System.Drawing.Size(99, 21);
			this.vNumericUpDown1.TabIndex = 1;
			this.vNumericUpDown1.ValueChanged += new System.EventHandler(this.vNumericUpDown1_ValueChanged);
			// 
			// DetailProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.vGroupBoxLimit);
			this.Controls.Add(this.conditionProperties2);
			this.Controls.Add(this.styleProperties2);
			this.Controls.Add(this.conditionProperties1);
			this.Controls.Add(this.styleProperties1);
			this.Controls.Add(this.vGroupBox3);
			this.Name = "DetailProperties";
			this.Size = new System.Drawing.Size(295, 572);
			this.vGroupBox3.ResumeLayout(false);
			this.vGroupBoxLimit.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
