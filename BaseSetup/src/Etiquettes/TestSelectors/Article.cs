/*
 * A WinForms test selector in which the user picks a model with the AvCritmod picker, then picks
 * one of that model's articles by size in a combo box. InitExample reads the highest no_critmod
 * and, on the control's thread, either disables both controls when it is "0" or preselects that
 * model. Validating the picker, or calling GoExample, starts an asynchronous query that fills the
 * combo with one entry per distinct size. Selecting an entry stores its article number in No_Test
 * and raises ExampleChanged.
 */
using JaldaNex;
using LienSGBDM;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using TemplateObjet;

namespace BaseSetup.Etiquettes.TestSelectors {

public class Article : MelnoBex.VUserControl, ITestSelector
{
	/// <summary>
	/// Pairs an article number with its size label; ToString makes the combo display the label.
	/// </summary>
	private class ComboArticle
	{
		public string no_article;

		public string taille;

		public override string ToString()
		{
			return this.taille;
		}
	}

	/// <summary>
	/// Stays "" until a combo entry is selected.
	/// </summary>
	private string _no_article = "";

	private IContainer components;

	private RenraLix.AvCritmod avCritmod1;
	private MelnoBex.VComboBox vComboBox1;
	private MelnoBex.VLabel vLabel2;

	public string No_Test => _no_article;

	public event ExampleChangedEventHandler ExampleChanged;

	public Article()
	{
		this.InitializeComponent();
	}

	public void GoExample()
	{
		this.avCritmod1_DataValidated(this.avCritmod1, EventArgs.Empty);
	}

	public void InitExample(ProgressTraitment Source)
	{
		string noCritmod = "";
		// COALESCE returns 0 when critmod is empty, which the "0" check below treats as having no
		// model to offer.
		SQLDirectReader sqlReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, "SELECT COALESCE(MAX(no_critmod), 0) FROM critmod");
		sqlReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			while (SqlDataResult.DataReader.Read())
			{
				noCritmod = SqlDataResult.DataReader.GetString(0);
			}
		};
		sqlReader.Execute(Source);
		// Control changes go through Invoke so they run on the thread that owns the controls.
		base.Invoke(new ThreadStart(delegate
		{
			if (noCritmod == "0")
			{
				this.avCritmod1.Enabled = false;
				this.vComboBox1.Enabled = false;
			}
			else
			{
				this.avCritmod1.Choix = noCritmod;
			}
		}));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSetup.Etiquettes.TestSelectors.Article));
		this.avCritmod1 = new RenraLix.AvCritmod();
		this.vComboBox1 = new MelnoBex.VComboBox();
		this.vLabel2 = new MelnoBex.VLabel();
		base.SuspendLayout();
		this.avCritmod1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
		this.avCritmod1.BackColor = System.Drawing.SystemColors.Control;
		this.avCritmod1.BaseModifier = "";
		this.avCritmod1.FormSize = new System.Drawing.Size(500, 300);
		this.avCritmod1.IgnoreRef = "";
		this.avCritmod1.Location = new System.Drawing.Point(93, 0);
		this.avCritmod1.Name = "avCritmod1";
		this.avCritmod1.PremierMembre = true;
		this.avCritmod1.RefInterne = "c.no_critmod";
		this.avCritmod1.Size = new System.Drawing.Size(138, 21);
		this.avCritmod1.SqlAddTable = "_view_critere AS _v";
		this.avCritmod1.SqlChampDeReference = "no_critmod";
		this.avCritmod1.TabIndex = 4;
		this.avCritmod1.Table = resources.GetString("avCritmod1.Table");
		this.avCritmod1.Titre = "Sélection d'un modèle et de ses critères";
		this.avCritmod1.DataValidated += new System.EventHandler(avCritmod1_DataValidated);
		this.vComboBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.vComboBox1.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
		this.vComboBox1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
		this.vComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.vComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.vComboBox1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
		this.vComboBox1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
		this.vComboBox1.FormattingEnabled = true;
		this.vComboBox1.Location = new System.Drawing.Point(237, 0);
		this.vComboBox1.Name = "vComboBox1";
		this.vComboBox1.Size = new System.Drawing.Size(83, 21);
		this.vComboBox1.TabIndex = 5;
		this.vComboBox1.SelectedIndexChanged += new System.EventHandler(vComboBox1_SelectedIndexChanged);
		this.vLabel2.AutoSize = true;
		this.vLabel2.BackColor = System.Drawing.Color.Transparent;
		this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
		this.vLabel2.Location = new System.Drawing.Point(9, 3);
		this.vLabel2.Name = "vLabel2";
		this.vLabel2.Size = new System.Drawing.Size(77, 13);
		this.vLabel2.TabIndex = 3;
		this.vLabel2.Text = "A&rticle de test :";
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.avCritmod1);
		base.Controls.Add(this.vComboBox1);
		base.Controls.Add(this.vLabel2);
		base.MaximumSize = new System.Drawing.Size(1000, 21);
		base.MinimumSize = new System.Drawing.Size(320, 21);
		base.Name = "Article";
		base.Size = new System.Drawing.Size(320, 21);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private void avCritmod1_DataValidated(object sender, EventArgs e)
	{
		// An empty choice means no model is selected, so the combo is left unchanged.
		if (this.avCritmod1.Choix != "")
		{
			// Quotes are doubled so the choice cannot end the SQL string literal.
			LienSGBDM.SQLReader reader_tailles = new LienSGBDM.SQLReader(string.Format("SELECT no_article, l.libelle FROM article AS a LEFT JOIN libtaille AS l ON (l.no_libtaille = a.no_libtaille) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) WHERE c.no_critmod = '{0}'", this.avCritmod1.Choix.Replace("'", "''")));
			reader_tailles.DatasReady += crit_reader_DatasReady;
			reader_tailles.BeginExecute(base.FindForm());
		}
	}

	private void crit_reader_DatasReady(LienSGBDM.SQLReader Reader, SQLReaderResult SqlDataResult)
	{
		try
		{
			this.vComboBox1.SuspendLayout();
			this.vComboBox1.Items.Clear();
			// Keeps only the first article for each raw size label; for example, two articles
			// labelled "m" give one "M" entry.
			Dictionary<string, bool> dic_tailles = new Dictionary<string, bool>();
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();
				string libTaille = SqlDataResult.DataReader.GetString(1);
				if (!dic_tailles.ContainsKey(libTaille))
				{
					ComboArticle elem = new ComboArticle
					{
						no_article = SqlDataResult.DataReader.GetString(0),
						taille = libTaille.ToUpper()
					};
					this.vComboBox1.Items.Add(elem);
					dic_tailles.Add(libTaille, true);
				}
			}
		}
		finally
		{
			this.vComboBox1.ResumeLayout();
			// This runs in finally, so the first entry is selected even if reading fails. That
			// selection fires SelectedIndexChanged and sets No_Test.
			if (this.vComboBox1.Items.Count > 0)
			{
				this.vComboBox1.SelectedIndex = 0;
			}
		}
	}

	private void vComboBox1_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.vComboBox1.SelectedItem != null)
		{
			// The cast relies on crit_reader_DatasReady adding only ComboArticle items.
			this._no_article = ((ComboArticle)this.vComboBox1.SelectedItem).no_article;
			if (this.ExampleChanged != null)
			{
				this.ExampleChanged(this);
			}
		}
	}
}
}
