/*
 * Registers the module under the name GestionVteBis and declares its menu entries: prepaid card
 * setup and card list forms, a code-reading entry for those cards, the customer reservation, quote
 * and order list, and sales geolocation analysis. Each form entry names the rights a user needs to
 * open it.
 */
using PlugIns;
using ObnoTor;
using Listes;
using JaldaNex;
using LectureCodeBarres;
using GestionVteBis.Cartepaiement;
using GestionVteBis.Reservation;
using GestionVteBis.GeoVentes;
using LoadResources;

namespace GestionVteBis
{
	public class PluginParametrage : Plugin
	{
		protected override string GetName()
		{
			return "GestionVteBis";
		}

		protected override PluginEntry[] GetEntries()
		{
			// Each prefix ends with '|' so that appending a label builds a nested menu path, e.g.
			// translated Ventes, then Cartes pre-payées, then the form label.
			string vent = LoadPack.Translate("&Ventes")+"|";
			string anal = LoadPack.Translate("&Analyses")+"|";
			string coupon = LoadPack.Translate("&Cartes pre-payées") + "|";

			return new PluginEntry[]
{
	new VFormPluginEntry("", vent+coupon+LoadPack.Translate("Paramètrage des &cartes pre-payées"), "", typeof(TCartePaiement), new JaldaNex.CSTRights[]{CSTRights.Params_ReadCartePaie}),
    new VFormPluginEntry("", vent + coupon + LoadPack.Translate("&Liste des cartes pre-payées"), "", typeof(ListCarteInterne), new JaldaNex.CSTRights[]{ CSTRights.Params_ReadCartePaie }),
    new PluginLectureCode(typeof(PluginCodeCarteInterne)),
	new VFormPluginEntry("", vent+LoadPack.Translate("&Réservations/Devis/Commandes Clients"), "", typeof(ListeReservation), new JaldaNex.CSTRights[]{CSTRights.Ventes_Read,CSTRights.Ventes_Write}),

	new VFormPluginEntry("", anal+LoadPack.Translate("Géolocalisation des &ventes"), "", typeof(GeoVentes.GeoVentes), new CSTRights[]{CSTRights.Ventes_Read}),
};
		}

		protected override int GetPriority()
		{
			return 5000;
		}
	}
}
