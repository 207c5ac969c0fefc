/*
 * Lists the actions the till utility dialog can run on a sale; each member's attribute gives the
 * label shown in that dialog's action list.
 */
using System.ComponentModel;

namespace Ventes.GestionVente 
{
	public enum ActionF8
	{
		[MelnoBex.Templates.EnumDescription("Ticket")]
		Ticket,
        [MelnoBex.Templates.EnumDescription("Facturette")]
		Facturette,
        /// <summary>
        /// Prints through the same path as Ticket, but sets the no-price option.
        /// </summary>
        [MelnoBex.Templates.EnumDescription("Ticket sans prix")]
        SansPVTicket,
        [MelnoBex.Templates.EnumDescription("Facture")]
        Facture,
        [MelnoBex.Templates.EnumDescription("Tiroir-caisse")]
        Tiroir,
        [MelnoBex.Templates.EnumDescription("Debut ticket")]
        DebutTicket
	}
}
