using System;
using System.ComponentModel;

using ObnoTor;
using Listes;

namespace Templates
{
	/// <summary>
	/// Base commune des fenêtres de gestion (ManagingWindow, ManagingWindowDouble, ManagingWindowTriple,
	/// ListeClients) : les appelants l'ouvrent par son nom de type, lui passent un filtre et une
	/// condition SQL, et s'abonnent à la sélection d'une ligne.
	/// </summary>
	public class ManagingParent : VForm
	{
		/// <summary>
		/// Sélection d'une ligne de la fenêtre : e.ChampDeSelection porte la référence choisie.
		/// </summary>
		public delegate void SelectEventHandler(object source, BrowseEventDataArgs e);

		[Category("Comportement")]
		[Browsable(true)]
		[Description("Comportement de la fenêtre")]
		public virtual event SelectEventHandler OnSelect;

		private string _AddConditionWhere = "";

		/// <summary>
		/// Condition SQL ajoutée à la liste de la fenêtre (sans AND de tête).
		/// </summary>
		[Browsable(false)]
		public virtual string AddConditionWhere
		{
			get { return _AddConditionWhere; }
			set { _AddConditionWhere = value; }
		}

		/// <summary>
		/// Filtre propre à la fenêtre ; sans effet ici, les fenêtres dérivées l'interprètent.
		/// </summary>
		public virtual void Filtre(object Filtre)
		{
		}
	}
}
