/*
 * Edits a labels query of a report element, meaning its name and its SQL text. SetBrowseContext
 * takes the element and an optional query and fills the fields from that query. CheckData rejects
 * an empty name or an empty query. PrepareSaving packs both values, and WritingData writes them
 * into the existing query, or into a new one that it adds to the element.
 */
using System.Drawing;
using System.Windows.Forms;
using DesignProgress;
using ManagedReports.Elements;
using LoadResources;
using TemplateObjet;

namespace MReportDesigner.UI
{
	/// <summary>
	/// Saisie d'une requête de libellés (EMSQLQuery) d'un élément d'édition : son nom et sa requête
	/// SQL. Le contexte est { élément, requête } ; sans requête, une nouvelle est ajoutée à
	/// l'élément. Les modifications restent dans l'élément, enregistré avec sa fiche.
	/// </summary>
	public class ElementsLibsMaker : TemplateRecord.RecordObjectControl
	{
		private EMElement _Element;
		private EMSQLQuery _Query;

		private RenraLix.RenraLixLangue renraLixName;
		private MelnoBex.VTextBox vTextBoxQuery;
		private MelnoBex.VLabel vLabelName;
		private MelnoBex.VLabel vLabelQuery;

		public ElementsLibsMaker()
		{
			InitializeComponent();
		}

		protected override string GetTitleOnCreate()
		{
			return LoadResources.LoadPack.Translate("Nouvelle requête de libellés");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadResources.LoadPack.Translate("Requête de libellés");
		}

		/// <summary>
		/// Data est { EMElement, EMSQLQuery ou null }.
		/// </summary>
		public override void SetBrowseContext(object Data)
		{
			object[] Context = (object[])Data;
			_Element = (EMElement)Context[0];
			// With a single context entry, or a second entry that is not an EMSQLQuery, _Query
			// stays null and saving creates a new query.
			_Query = Context.Length > 1 ? Context[1] as EMSQLQuery : null;
			if (_Query != null)
			{
				renraLixName.LangElement = (LocalizableString)_Query.Name.Clone();
				vTextBoxQuery.Text = _Query.SQLQuery;
			}
		}

		protected override bool CheckData()
		{
			bool b = base.CheckData();
			// Both checks always run, so every empty field is flagged at once rather than only the
			// first.
			if (renraLixName.LangElement.ToString() == "") { new ObnoTor.VCtrlHotSpot(renraLixName, 150994945); b = false; }
			if (vTextBoxQuery.Text.Trim() == "") { new ObnoTor.VCtrlHotSpot(vTextBoxQuery, 150994945); b = false; }
			return b;
		}

		protected override object PrepareSaving(ref bool Cancel)
		{
			return new object[] { renraLixName.LangElement, vTextBoxQuery.Text };
		}

		protected override void WritingData(Traitment WritingTraitment, object Data)
		{
			object[] Values = (object[])Data;
			EMSQLQuery Query = _Query;
			if (Query == null)
				Query = new EMSQLQuery();
			Query.Name = (LocalizableString)Values[0];
			Query.SQLQuery = (string)Values[1];
			// Tests _Query rather than Query, so only a newly created query is added, and an
			// existing one is changed in place.
			if (_Query == null)
				_Element.AddLibQuery(Query);
		}

		private void InitializeComponent()
		{
			this.renraLixName = new RenraLix.RenraLixLangue();
			this.vTextBoxQuery = new MelnoBex.VTextBox();
			this.vLabelName = new MelnoBex.VLabel();
			this.vLabelQuery = new MelnoBex.VLabel();
			this.SuspendLayout();
			this.vLabelName.Location = new Point(4, 8);
			this.vLabelName.Size = new Size(60, 16);
			this.vLabelName.Text = "Nom :";
			this.renraLixName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.renraLixName.Location = new Point(70, 4);
			this.renraLixName.Name = "renraLixName";
			this.renraLixName.Size = new Size(420, 20);
			this.vLabelQuery.Location = new Point(4, 34);
			this.vLabelQuery.Size = new Size(120, 16);
			this.vLabelQuery.Text = "Requête SQL :";
			this.vTextBoxQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vTextBoxQuery.Location = new Point(4, 52);
			this.vTextBoxQuery.Multiline = true;
			this.vTextBoxQuery.Name = "vTextBoxQuery";
			this.vTextBoxQuery.ScrollBars = ScrollBars.Both;
			this.vTextBoxQuery.Size = new Size(486, 220);
			this.Controls.Add(this.vLabelName);
			this.Controls.Add(this.renraLixName);
			this.Controls.Add(this.vLabelQuery);
			this.Controls.Add(this.vTextBoxQuery);
			this.Name = "ElementsLibsMaker";
			this.Size = new Size(494, 276);
			this.ResumeLayout(false);
		}
	}
}
