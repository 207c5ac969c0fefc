/*
 * Concrete, sealed pays type; everything it holds comes from APays.
 */
namespace GestionBase.ClassWrite
{
	using RepGestionSQL;
    using RepGestionBase.Replication;
	using StuctureTable;
    using TemplateObjet;

	public sealed class TPays : APays
	{
        
	}
}
