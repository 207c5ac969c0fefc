/*
 * Lists four ways to group postal codes: none, by department, by region or by code, each with a
 * display label.
 */
using System.ComponentModel;

namespace GestionVteBis.GeoVentes
{
	public enum TypeFiltreCodePostal
	{
        [Description("Aucun regroupement")]
        Aucun,
        [Description("Département")]
		Departement,
        [Description("Region")]
		Region,
        [Description("Code Postal")]
		CodePostal
	}
}
