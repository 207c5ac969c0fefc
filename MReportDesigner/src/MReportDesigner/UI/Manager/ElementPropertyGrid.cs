using System;
using System.ComponentModel;
using ManagedReports.Elements;

namespace MReportDesigner.UI.Manager
{
	/// <summary>
	/// Base des panneaux de propriétés d'un élément d'édition (DetailProperties) : il garde la
	/// collection d'éléments du rapport et signale chaque modification par PropertiesChanged.
	/// </summary>
	public class ElementPropertyGrid : MelnoBex.VUserControl
	{
		/// <summary>
		/// Collection des éléments du rapport édité.
		/// </summary>
		protected EMElementsCollection _ElementsCollection;

		/// <summary>
		/// Se produit à chaque modification faite dans le panneau.
		/// </summary>
		[Browsable(true), Category("Comportement")]
		public event EventHandler PropertiesChanged;

		public ElementPropertyGrid()
		{
		}

		public ElementPropertyGrid(EMElementsCollection ElementsCollection)
		{
			_ElementsCollection = ElementsCollection;
		}

		/// <summary>
		/// Indique la reconstruction que demanderaient les modifications en cours ; avec Apply vrai,
		/// les écrit aussi dans l'élément. Le panneau de base n'a rien à écrire.
		/// </summary>
		public virtual ReportConfig.ReportNeeds CheckApply(bool Apply)
		{
			return ReportConfig.ReportNeeds.None;
		}

		/// <summary>
		/// Signale une modification du panneau.
		/// </summary>
		protected void OnChange()
		{
			if (PropertiesChanged != null)
				PropertiesChanged(this, EventArgs.Empty);
		}
	}
}
