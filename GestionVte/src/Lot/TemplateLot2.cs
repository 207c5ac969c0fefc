/*
 * Browse form like TemplateLot, but deletion goes through TPromoGroup.Delete with the reference
 * and quarantine value passed on unchanged.
 */
using System.Windows.Forms;
using Browse;
using Listes;
using TemplateObjet;
using GestionVte.Lot.GestionPromo.ClassWrites;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionVte.Lot
{
	internal sealed class TemplateLot2 : TemplateRecord.BrowseForm
	{

		protected override Instruction InstructionDelete(string reference, string Quarantaine)
		{
			return TPromoGroup.Delete(reference,Quarantaine);
		}
	}
}
