/*
 * Lot browse form whose delete action builds its instruction with GestionBase.Delete.Critmod from
 * the record reference and quarantine value.
 */
using System.Windows.Forms;
using Browse;
using Listes;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionVte.Lot
{
	internal sealed class TemplateLot : TemplateRecord.BrowseForm
	{
		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return GestionBase.Delete.Critmod(reference,Quarantaine);
		}
	}
}
