using System;

namespace ObnoTor
{
	/// <summary>
	/// Marque une fenêtre de traitement (VForm) avec sa fiche de modèle : le code de la procédure
	/// ("proc093"), son genre ("PROC"), deux indices, sa position et sa taille ("x,y", "l,h") et le
	/// groupe qui la range ("GESVTE"). Écrit pour 014 GestionVteBis (CreationVilles) ; rien ne le lit.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class TemplateFormAttribute : Attribute
	{
		public TemplateFormAttribute(string Code, string Genre, int Index, int Ordre, string Position, string Taille, string Groupe)
		{
		}
	}
}
