/*
 * Wraps a MiniReporter, docked to fill the tab, so a floating tab form can pass it element
 * numbers, an XML filter and a report type. Numbers and the filter sent while the tab is hidden
 * are kept in two fields, handed to the reporter the next time the tab becomes visible, and then
 * cleared. The report type always goes straight through.
 */
using System;
using System.Windows.Forms;
using ManagedReports;
using ManagedReports.Elements;
using ManagedReports.Params;

namespace MReportDesigner.Manager
{
	public class MiniReporterTab : ObnoTor.FormFlottante.TabForm
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Numbers waiting for the next show; a later call made while hidden replaces them rather
		/// than adding to them.
		/// </summary>
		private string[] _strToDo;
		private string _filterToDo = "";
		MiniReporter miniReporter1;

		#region constructions
		public MiniReporterTab()
		{
			InitializeComponent();
			this.VisibleChanged += new EventHandler(MiniReporterTab_VisibleChanged);
		}

		private void MiniReporterTab_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				if (_strToDo != null && _strToDo.Length > 0)
				{
					this.miniReporter1.SetNos(this._strToDo);
					this._strToDo = new string[0];
				}
				// An empty filter counts as nothing pending, so an empty filter set while hidden
				// is not passed on.
				if (_filterToDo != string.Empty)
				{
					this.miniReporter1.SetFilter(this._filterToDo);
					_filterToDo = string.Empty;
				}
			}
		}
		#endregion
		#region Commodités
		public void SetNoElem(params string[] nos)
		{
			if (!this.Visible)
				_strToDo = nos;
			else
				this.miniReporter1.SetNos(nos);
		}
		public void SetFilter(string XmlFilter)
		{
			if (!Visible)
				_filterToDo = XmlFilter;
			else
				this.miniReporter1.SetFilter(XmlFilter);
		}
		public void TypeRapport(TypeMiniReport Type)
		{
			this.miniReporter1.TypeReport = Type;
		}
		#endregion

		#region Code généré par le Concepteur de composants
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants
		private void InitializeComponent()
		{
			this.miniReporter1 = new MiniReporter();
			SuspendLayout();
			// 
			// miniReporter1
			// 
			this.miniReporter1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.miniReporter1.Location = new System.Drawing.Point(0, 0);
			this.miniReporter1.Name = "miniReporter1";
			this.miniReporter1.Size = new System.Drawing.Size(706, 335);
			this.miniReporter1.TabIndex = 0;
			this.vToolTip.SetToolTip(miniReporter1, "");
			// 
			// MiniReporterTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.miniReporter1);
			this.Name = "MiniReporterTab";
			this.Size = new System.Drawing.Size(706, 335);
			this.Titre = "Analyses";
			this.vToolTip.SetToolTip(this, "");
			this.JaiUnParent += new EventHandler(MiniReporterTab_JaiUnParent);
			ResumeLayout(false);

		}
		#endregion

		#endregion

		private void MiniReporterTab_JaiUnParent(object sender, EventArgs e)
		{
		}
	}
}
