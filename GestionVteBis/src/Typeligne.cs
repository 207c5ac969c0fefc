/*
 * Names three kinds of line, planned receipt date, order and stock, each with a French display
 * label.
 */
using PlugIns;
using ObnoTor;
using Listes;
using JaldaNex;
using LectureCodeBarres;

namespace GestionVteBis
{
	public enum Typeligne
	{
	    [System.ComponentModel.Description("Date prévisionnelle de réception")]
        Date,
	    [System.ComponentModel.Description("Commande")]
        Cde,
	    [System.ComponentModel.Description("Stock")]
        Stock
	}
}
