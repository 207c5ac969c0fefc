/*
 * Records a visit: after checking the three numbers, Process sends one update of the si_critmod
 * row IdSICritmod, setting no_critmod and no_si_site and passing nb_visits as a UField with value
 * 1 rather than a plain Field.
 */
using System.Text;

using TemplateObjet;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepCommon;
using InfosReaders;
using PlugIns;
using LoadResources;
using sydaZo.GestionCdes;

namespace sydaZo.Importation.Requests
{
	public class SOAPRequestVisit : SOAPRequest
	{
		public string IdCritmod = "";
		public string IdSICritmod = "";
		public string IdSite = "";

		public override void SetIdSite(string IdSite)
		{
			this.IdSite = IdSite;
		}
		public override string HumanName()
		{
			return LoadPack.Translate("Visite");
		}

		public override void Process(ContexteMetier Context, StringBuilder ReturnMsg)
		{
			_AssureIsANo("IdCritmod", IdCritmod);
			_AssureIsANo("IdSICritmod", IdSICritmod);
			_AssureIsANo("IdSite", IdSite);
			TraitmentInstruction(Context, new InstructionUpdate("si_critmod",
				new Field[] {
					new Field("no_critmod", IdCritmod),
					new Field("no_si_site", IdSite),
					new UField("nb_visits", "1") },
				IdSICritmod));
		}
	}
}
