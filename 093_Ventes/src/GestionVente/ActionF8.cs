using System.ComponentModel;

namespace Ventes.GestionVente 
{
	/// <summary>
	/// The action list binds this enum by its full type name, so renaming it breaks that list.
	/// </summary>
	public enum ActionF8
	{
		[TemplateObjet.Description("Ticket", true)]
		Ticket,
        [TemplateObjet.Description("Facturette", true)]
		Facturette,
        /// <summary>
        /// Prints through the ticket path, with prices left out.
        /// </summary>
        [TemplateObjet.Description("Ticket sans prix", true)]
        SansPVTicket,
        [TemplateObjet.Description("Facture", true)]
        Facture,
        [TemplateObjet.Description("Tiroir-caisse", true)]
        Tiroir,
        [TemplateObjet.Description("Debut ticket", true)]
        DebutTicket
	}
}
